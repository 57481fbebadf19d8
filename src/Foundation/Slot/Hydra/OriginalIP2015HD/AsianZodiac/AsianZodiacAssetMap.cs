/*
 * Pulls the Asian Zodiac slot's symbol tilemaps, fonts, particle systems, After Effects
 * compositions, math and coordinate loaders, and sound samples out of one PhantomAssetBundle into
 * public fields that other game code reads directly. The constructor only hands the bundle and
 * stage size to AssetMap. The overridden InitializeAssets does all the fetching by asset name
 * through the base class getters. Loaders are fetched first because one composition later needs a
 * coordinate rect, and the grouped sample arrays are built last so they pick up samples already
 * loaded. Symbol tilemaps sit in fixed 27-entry arrays, indexed in the order of the name list in
 * InitializeAssets.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.AsianZodiac
{
    /// <summary>
    /// In IL2CPP builds, these three options make the class's methods compile without null,
    /// array-bounds or divide-by-zero checks. Because of that, the fixed array sizes used here must
    /// stay in step with the loops and literal indices that fill them.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class AsianZodiacAssetMap : AssetMap
    {
        #region Tilemaps
        // OBJECT-BASED SYMBOLS
        public PhantomTileMap pTilemap_SymbolAnim_BONUS;

        // STATIC SYMBOLS
        public PhantomTileMap[] pTilemaps_MainStaticSymbols = new PhantomTileMap[27];

        // ANIMATED SYMBOLS
        public AnimatingTileMap[] pAnimTilemaps_Main;
        #endregion


        #region Fonts
        /// <summary>
        /// All three fonts come from the single font asset "ZODIAC_GameFonts1". Each is selected
        /// there by its own name prefix: "TallyFont_" for the tally font, "SpinsFont_" for free
        /// spins and "MultFont_" for the multiplier.
        /// </summary>
        public PhantomFont pFont_Tally;
        /// <summary>
        /// Shares the same font asset as pFont_Tally, selected by the "SpinsFont_" prefix.
        /// </summary>
        public PhantomFont pFont_FreeSpins;
        /// <summary>
        /// Shares the same font asset as pFont_Tally, selected by the "MultFont_" prefix.
        /// </summary>
        public PhantomFont pFont_Multiplier;
        #endregion

        #region Particles
        /// <summary>
        /// Each particle field is filled in InitializeAssets by a GetParticleSystem lookup on a
        /// bundle asset name. That name usually matches the field name without the "pPart_" prefix,
        /// so check the assignment rather than the field name when tracing which asset a field
        /// holds.
        /// </summary>
        public PhantomParticleSystem pPart_Anim_FirecrackerExplode;
        public PhantomParticleSystem pPart_Anim_FireRemove;
        public PhantomParticleSystem pPart_Anim_FlowersExplode;
        public PhantomParticleSystem pPart_Anim_Fuse;
        public PhantomParticleSystem pPart_Anim_ReelsIgnite;
        public PhantomParticleSystem pPart_Anim_ScreenVenom;
        public PhantomParticleSystem pPart_Anim_SnakeHiss;
        public PhantomParticleSystem pPart_Anim_SymVenom;
        public PhantomParticleSystem pPart_Anim_Transition;
        public PhantomParticleSystem pPart_Anim_WildPay;
        /// <summary>
        /// Loaded from the asset named "FullReel_Anticipation", not from a name matching the field.
        /// </summary>
        public PhantomParticleSystem pPart_Anticipation;
        /// <summary>
        /// Unlike the other particle fields, this one holds the result of Clone() called on the
        /// "Transition" system. pPart_Transition, by contrast, stores what GetParticleSystem
        /// returns for that same name.
        /// </summary>
        public PhantomParticleSystem pPart_FGAmbient;
        public PhantomParticleSystem pPart_SymBonus_Land;
        /// <summary>
        /// Fetched from the same "Transition" asset name that pPart_FGAmbient's clone is made from.
        /// </summary>
        public PhantomParticleSystem pPart_Transition;
        public PhantomParticleSystem pPart_Anim_IntroMovie;
        public PhantomParticleSystem pPart_Anim_WildSpawn;
        
        /// <summary>
        /// Loaded from the "ReelFrame_Particles" asset.
        /// </summary>
        public PhantomParticleSystem pPart_ReelFrame_Particles;

        /// <summary>
        /// Each of the four colour fields, Blue, Green, Purple and Red, has its own
        /// "Trigger_SymBonus_&lt;colour&gt;" asset.
        /// </summary>
        public PhantomParticleSystem pPart_Trigger_SymBonus_Blue;
        public PhantomParticleSystem pPart_Trigger_SymBonus_Green;
        public PhantomParticleSystem pPart_Trigger_SymBonus_Purple;
        public PhantomParticleSystem pPart_Trigger_SymBonus_Red;
        #endregion

        #region AEComps
        /// <summary>
        /// Every composition field is filled by GetAeComposition with an asset name ending in
        /// "_AECompData". Several field names differ from their asset names; for example, this
        /// field loads "Anim_DragonWild_Drop_AECompData".
        /// </summary>
        public AnimatingAEComposition ae_Anim_WildDrop_AECompData;
        public AnimatingAEComposition ae_Anim_DragonHorizontal_AECompData;
        public AnimatingAEComposition ae_Anim_DragonVertical_AECompData;
        public AnimatingAEComposition ae_Anim_FuseLeft_AECompData;
        public AnimatingAEComposition ae_Anim_FuseRight_AECompData;
        public AnimatingAEComposition ae_Anim_RabbitHopRight_AECompData;
        public AnimatingAEComposition ae_Anim_RabbitHopLeft_AECompData;
        public AnimatingAEComposition ae_Anim_RabbitWild_Appear_AECompData;
        public AnimatingAEComposition ae_Anim_Snake_AECompData;
        public AnimatingAEComposition ae_Anim_SpecialSymHorsePay;
        public AnimatingAEComposition ae_Anim_SymAPay_AECompData;
        public AnimatingAEComposition ae_Anim_SymHorsePay_AECompData;
        public AnimatingAEComposition ae_Anim_WildAppear_AECompData;
        public AnimatingAEComposition ae_Anim_WildExplode_AECompData;
        public AnimatingAEComposition ae_Anim_WildExplodeTrigger_AECompData;
        public AnimatingAEComposition ae_Anim_WildPay_AECompData;
        public AnimatingAEComposition ae_Anim_SymWildPay_AECompData;
        public AnimatingAEComposition ae_BG_BKG_AECompData;
        public AnimatingAEComposition ae_BG_Reels_AECompData;
        public AnimatingAEComposition ae_FG_BKG_AECompData;
        public AnimatingAEComposition ae_FG_Reels_AECompData;
        public AnimatingAEComposition ae_FG_Reels_Snake_AECompData;
        /// <summary>
        /// The numbered intro transitions pair with animals by asset name. ENTER1 and EXIT1 load
        /// the Rabbit compositions, 2 loads Dragon, 3 loads Snake and 4 loads Horse.
        /// </summary>
        public AnimatingAEComposition ae_FG_TransIntroENTER1_AECompData;
        public AnimatingAEComposition ae_FG_TransIntroENTER2_AECompData;
        public AnimatingAEComposition ae_FG_TransIntroENTER3_AECompData;
        public AnimatingAEComposition ae_FG_TransIntroENTER4_AECompData;
        public AnimatingAEComposition ae_FG_TransIntroEXIT1_AECompData;
        public AnimatingAEComposition ae_FG_TransIntroEXIT2_AECompData;
        public AnimatingAEComposition ae_FG_TransIntroEXIT3_AECompData;
        public AnimatingAEComposition ae_FG_TransIntroEXIT4_AECompData;
        /// <summary>
        /// The outro has a single ENTER/EXIT pair, loaded from "FG_TransOutroENTER_AECompData" and
        /// "FG_TransOutroEXIT_AECompData".
        /// </summary>
        public AnimatingAEComposition ae_FG_TransOutroENTER_AECompData;
        public AnimatingAEComposition ae_FG_TransOutroEXIT_AECompData;
        /// <summary>
        /// Loaded from the asset "IntroMovie_AECompData".
        /// </summary>
        public AnimatingAEComposition ae_GenericIntro_Animation_AECompData;
        /// <summary>
        /// This is the only composition that gets a relative clip rect after loading. The rect is
        /// taken from the coordinate loader.
        /// </summary>
        public AnimatingAEComposition ae_Sym_WILDPay_AECompData;
        /// <summary>
        /// There is one trigger composition per zodiac animal, twelve in all. Each loads
        /// "Trigger_SymBonus&lt;Animal&gt;_AECompData".
        /// </summary>
        public AnimatingAEComposition ae_Trigger_SymBonusDog_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusDragon_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusGoat_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusHorse_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusMonkey_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusOx_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusPig_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusRabbit_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusRat_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusRooster_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusSnake_AECompData;
        public AnimatingAEComposition ae_Trigger_SymBonusTiger_AECompData;

        // Paycharts
        public AnimatingAEComposition[] ae_Paycharts;
        #endregion

        #region Loaders
        /// <summary>
        /// Fetched with GetMathLoader(), with no asset name.
        /// </summary>
        public MathLoader mathLoader_AsianZodiac;
        /// <summary>
        /// Loaded from the "Zodiac_Coords" asset. It must be assigned before the Sym_WILDPay
        /// composition asks it for rect 6.
        /// </summary>
        public CoordLoader coords_AsianZodiac;
        #endregion

        #region Sounds
        /// <summary>
        /// Every sample is loaded with GetPhantomSample(name, true), and the name is the field name
        /// without "pSample_".
        /// </summary>
        public PhantomSample pSample_AZBonusAnticipation;
        public PhantomSample pSample_AZBonusBangup;
        public PhantomSample pSample_AZBonusBangupStinger;
        public PhantomSample pSample_AZBonusIntro;
        public PhantomSample pSample_AZBonusLoop;
        public PhantomSample pSample_AZBonusOutro;
        /// <summary>
        /// The three bonus trigger samples are also gathered into pSamples_BonusTrigs, where Trig5
        /// fills the last three slots.
        /// </summary>
        public PhantomSample pSample_AZBonusTrig1;
        public PhantomSample pSample_AZBonusTrig3;
        public PhantomSample pSample_AZBonusTrig5;
        public PhantomSample pSample_AZBonusTriggered;
        public PhantomSample pSample_AZFeechDragonWildDrops;
        public PhantomSample pSample_AZFeechDragonWildLands;
        public PhantomSample pSample_AZFeechHorseStack;
        /// <summary>
        /// This array is fixed at three entries; InitializeAssets writes indices 0 to 2 with
        /// "AZFeechMatchExplosion1" to "AZFeechMatchExplosion3".
        /// </summary>
        public PhantomSample[] pSample_AZFeechMatchExplosion = new PhantomSample[3];
        public PhantomSample pSample_AZFeechMatchFuse;
        public PhantomSample pSample_AZFeechRabbitFlowers;
        public PhantomSample pSample_AZFeechRabbitHops;
        public PhantomSample pSample_AZFeechSnakePoison;
        public PhantomSample pSample_AZFeechSnakeReelsMelting;
        public PhantomSample pSample_AZFeechSnakeSlither;
        /// <summary>
        /// These three loops are also collected, in order, into pSamples_CounterLoops.
        /// </summary>
        public PhantomSample pSample_AZPaysCounterloop1;
        public PhantomSample pSample_AZPaysCounterloop2;
        public PhantomSample pSample_AZPaysCounterloop3;
        public PhantomSample pSample_AZPaysCounterloopStinger;
        public PhantomSample pSample_AZPaysJacksLargeLoop;
        public PhantomSample pSample_AZPaysJacksLargeStinger;
        public PhantomSample pSample_AZPaysJacksSmallLoop;
        public PhantomSample pSample_AZPaysJacksSmallStinger;
        public PhantomSample pSample_AZPaysMicro;
        /// <summary>
        /// These three samples are also collected, in order, into pSamples_SmallPays.
        /// </summary>
        public PhantomSample pSample_AZPaysSmallPay1;
        public PhantomSample pSample_AZPaysSmallPay2;
        public PhantomSample pSample_AZPaysSmallPay3;
        public PhantomSample pSample_AZStoryboardAmbient;
        public PhantomSample pSample_AZStoryboardIntro;
        public PhantomSample pSample_AZStoryboardLoop;

        /// <summary>
        /// These three arrays are created at the end of InitializeAssets. Each one holds the
        /// references that the individual sample fields contain at that moment.
        /// </summary>
        public PhantomSample[] pSamples_SmallPays;
        public PhantomSample[] pSamples_CounterLoops;
        public PhantomSample[] pSamples_BonusTrigs;
        #endregion

        // Constructor
        public AsianZodiacAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        // Initialize Asset References in the AssetMap
        protected override void InitializeAssets()
        {
            // Loaders
            this.mathLoader_AsianZodiac = this.GetMathLoader();
            // The loaders are fetched before anything else because the Sym_WILDPay composition
            // further down calls coords_AsianZodiac.GetRect.
            this.coords_AsianZodiac = this.GetCoordLoader("Zodiac_Coords");

            // Tilemaps
            String[] strTilemaps = new String[] 
            {
                "SymWild","SymA","SymB","SymC","SymD","SymE","SymF",
                "SymG","SymH","SymI","SymJ","SymBonus_Goat",
                "SymBonus_Monkey", "SymBonus_Rooster","SymBonus_Dog",
                "SymBonus_Pig","SymBonus_Rat","SymBonus_Ox","SymBonus_Tiger",
                "SymBonus_Rabbit","SymBonus_Dragon","SymBonus_Snake",
                "SymBonus_Horse","SymSpecial_Horse","FirecrackerWild",
                "SymWild_Rabbit","SymWild_Dragon"
            };

            // The 27 names fill the 27-slot static array one to one. A name's position becomes its
            // symbol index: 0 is "SymWild", 1 to 10 are "SymA" to "SymJ", 11 to 22 are the twelve
            // "SymBonus_" animals, and 23 to 26 are "SymSpecial_Horse", "FirecrackerWild",
            // "SymWild_Rabbit" and "SymWild_Dragon". The list and both arrays must stay the same
            // length.
            for (int i = 0; i < strTilemaps.Length; i++)
            {
                // Each tilemap is looked up in the bundle by its name from the list.
                this.pTilemaps_MainStaticSymbols[i] = this.GetPhantomTileMap(strTilemaps[i]);
            }

            // This array is sized 27 to match pTilemaps_MainStaticSymbols. The loop below reads
            // the static array at every index up to this length.
            this.pAnimTilemaps_Main = new AnimatingTileMap[27];
            for (int i = 0; i < this.pAnimTilemaps_Main.Length; i++)
            {
                // Each animating tilemap wraps the static tilemap at the same index and passes
                // null as its second argument. Index i therefore refers to the same symbol in both
                // arrays.
                this.pAnimTilemaps_Main[i] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[i], null);
            }

            // Particles
            this.pPart_Anim_FirecrackerExplode = this.GetParticleSystem("Anim_FirecrackerExplode");
            this.pPart_Anim_FireRemove = this.GetParticleSystem("Anim_FireRemove");
            this.pPart_Anim_FlowersExplode = this.GetParticleSystem("Anim_FlowersExplode");
            this.pPart_Anim_Fuse = this.GetParticleSystem("Anim_Fuse");
            this.pPart_Anim_IntroMovie = this.GetParticleSystem("Anim_IntroMovie");
            this.pPart_Anim_ReelsIgnite = this.GetParticleSystem("Anim_ReelsIgnite");
            this.pPart_Anim_ScreenVenom = this.GetParticleSystem("Anim_ScreenVenom");
            this.pPart_Anim_SnakeHiss = this.GetParticleSystem("Anim_ReelsIgnite");
            this.pPart_Anim_SymVenom = this.GetParticleSystem("Anim_SymVenom");
            this.pPart_Anim_Transition = this.GetParticleSystem("Anim_Transition");
            this.pPart_Anim_WildPay = this.GetParticleSystem("Anim_WildPay");
            this.pPart_Anim_WildSpawn = this.GetParticleSystem("Anim_WildSpawn");
            this.pPart_Anticipation = this.GetParticleSystem("FullReel_Anticipation");
            // Clone() is applied to the system returned for "Transition". This line and the
            // pPart_Transition assignment look up the same name.
            this.pPart_FGAmbient = this.GetParticleSystem("Transition").Clone();
            this.pPart_ReelFrame_Particles = this.GetParticleSystem("ReelFrame_Particles");
            this.pPart_SymBonus_Land = this.GetParticleSystem("SymBonus_Land");
            this.pPart_Transition = this.GetParticleSystem("Transition");
            this.pPart_Trigger_SymBonus_Blue = this.GetParticleSystem("Trigger_SymBonus_Blue");
            this.pPart_Trigger_SymBonus_Green = this.GetParticleSystem("Trigger_SymBonus_Green");
            this.pPart_Trigger_SymBonus_Purple = this.GetParticleSystem("Trigger_SymBonus_Purple");
            this.pPart_Trigger_SymBonus_Red = this.GetParticleSystem("Trigger_SymBonus_Red");
            
            // AEComps
            this.ae_Anim_WildDrop_AECompData = this.GetAeComposition("Anim_DragonWild_Drop_AECompData");
            this.ae_Anim_DragonHorizontal_AECompData = this.GetAeComposition("Anim_DragonHorizontal_AECompData");
            this.ae_Anim_DragonVertical_AECompData = this.GetAeComposition("Anim_DragonVertical_AECompData");
            this.ae_Anim_FuseLeft_AECompData = this.GetAeComposition("Anim_FuseRight_AECompData");
            this.ae_Anim_FuseRight_AECompData = this.GetAeComposition("Anim_FuseLeft_AECompData");
            this.ae_Anim_RabbitHopRight_AECompData = this.GetAeComposition("Anim_RabbitHopRight_AECompData");
            this.ae_Anim_RabbitHopLeft_AECompData = this.GetAeComposition("Anim_RabbitHopLeft_AECompData");
            this.ae_Anim_RabbitWild_Appear_AECompData = this.GetAeComposition("Anim_RabbitWild_Appear_AECompData");
            this.ae_Anim_Snake_AECompData = this.GetAeComposition("Anim_Snake_AECompData");
            this.ae_Anim_SpecialSymHorsePay = this.GetAeComposition("Anim_SpecialSymHorsePay_AECompData");
            this.ae_Anim_SymAPay_AECompData = this.GetAeComposition("Anim_SymAPay_AECompData");
            this.ae_Anim_SymHorsePay_AECompData = this.GetAeComposition("Anim_SymHorsePay_AECompData");
            this.ae_Anim_WildAppear_AECompData = this.GetAeComposition("Anim_FirecrackerWild_Appear_AECompData");
            this.ae_Anim_WildExplode_AECompData = this.GetAeComposition("Anim_FirecrackerWild_Appear_AECompData");
            this.ae_Anim_WildExplodeTrigger_AECompData = this.GetAeComposition("Anim_FirecrackerWild_Appear_AECompData");
            this.ae_Anim_WildPay_AECompData = this.GetAeComposition("Anim_WildPay_AECompData");
            this.ae_Anim_SymWildPay_AECompData = this.GetAeComposition("Anim_SymWildPay_AECompData");
            this.ae_BG_BKG_AECompData = this.GetAeComposition("BG_BKG_AECompData");
            this.ae_BG_Reels_AECompData = this.GetAeComposition("BG_Reels_AECompData");
            this.ae_FG_BKG_AECompData = this.GetAeComposition("FG_BKG_AECompData");
            this.ae_FG_Reels_AECompData = this.GetAeComposition("FG_Reels_AECompData");
            this.ae_FG_Reels_Snake_AECompData = this.GetAeComposition("FG_Reels_Snake_AECompData");
            this.ae_FG_TransIntroENTER1_AECompData = this.GetAeComposition("FG_TransIntro_RabbitENTER_AECompData");
            this.ae_FG_TransIntroENTER2_AECompData = this.GetAeComposition("FG_TransIntro_DragonENTER_AECompData");
            this.ae_FG_TransIntroENTER3_AECompData = this.GetAeComposition("FG_TransIntro_SnakeENTER_AECompData");
            this.ae_FG_TransIntroENTER4_AECompData = this.GetAeComposition("FG_TransIntro_HorseENTER_AECompData");
            this.ae_FG_TransIntroEXIT1_AECompData = this.GetAeComposition("FG_TransIntro_RabbitEXIT_AECompData");
            this.ae_FG_TransIntroEXIT2_AECompData = this.GetAeComposition("FG_TransIntro_DragonEXIT_AECompData");
            this.ae_FG_TransIntroEXIT3_AECompData = this.GetAeComposition("FG_TransIntro_SnakeEXIT_AECompData");
            this.ae_FG_TransIntroEXIT4_AECompData = this.GetAeComposition("FG_TransIntro_HorseEXIT_AECompData");
            this.ae_FG_TransOutroENTER_AECompData = this.GetAeComposition("FG_TransOutroENTER_AECompData");
            this.ae_FG_TransOutroEXIT_AECompData = this.GetAeComposition("FG_TransOutroEXIT_AECompData");
            this.ae_GenericIntro_Animation_AECompData = this.GetAeComposition("IntroMovie_AECompData");
            this.ae_Sym_WILDPay_AECompData = this.GetAeComposition("Sym_WILDPay_AECompData");
            // This call depends on the composition fetched just above and on coords_AsianZodiac,
            // which is loaded at the top of the method. It clips the composition relative to rect
            // 6 from "Zodiac_Coords".
            this.ae_Sym_WILDPay_AECompData.CreateRelativeClipRect(this.coords_AsianZodiac.GetRect(6));
            this.ae_Trigger_SymBonusDog_AECompData = this.GetAeComposition("Trigger_SymBonusDog_AECompData");
            this.ae_Trigger_SymBonusDragon_AECompData = this.GetAeComposition("Trigger_SymBonusDragon_AECompData");
            this.ae_Trigger_SymBonusGoat_AECompData = this.GetAeComposition("Trigger_SymBonusGoat_AECompData");
            this.ae_Trigger_SymBonusHorse_AECompData = this.GetAeComposition("Trigger_SymBonusHorse_AECompData");
            this.ae_Trigger_SymBonusMonkey_AECompData = this.GetAeComposition("Trigger_SymBonusMonkey_AECompData");
            this.ae_Trigger_SymBonusOx_AECompData = this.GetAeComposition("Trigger_SymBonusOx_AECompData");
            this.ae_Trigger_SymBonusPig_AECompData = this.GetAeComposition("Trigger_SymBonusPig_AECompData");
            this.ae_Trigger_SymBonusRabbit_AECompData = this.GetAeComposition("Trigger_SymBonusRabbit_AECompData");
            this.ae_Trigger_SymBonusRat_AECompData = this.GetAeComposition("Trigger_SymBonusRat_AECompData");
            this.ae_Trigger_SymBonusRooster_AECompData = this.GetAeComposition("Trigger_SymBonusRooster_AECompData");
            this.ae_Trigger_SymBonusSnake_AECompData = this.GetAeComposition("Trigger_SymBonusSnake_AECompData");
            this.ae_Trigger_SymBonusTiger_AECompData = this.GetAeComposition("Trigger_SymBonusTiger_AECompData");

            // Fonts
            this.pFont_Tally = this.GetPhantomFont("ZODIAC_GameFonts1", "TallyFont_");
            // The tally, free spins and multiplier fonts all use "ZODIAC_GameFonts1" and differ
            // only in the name prefix.
            this.pFont_FreeSpins = this.GetPhantomFont("ZODIAC_GameFonts1", "SpinsFont_");
            this.pFont_Multiplier = this.GetPhantomFont("ZODIAC_GameFonts1", "MultFont_");

            // Sounds
            this.pSample_AZBonusAnticipation = GetPhantomSample("AZBonusAnticipation", true);
            this.pSample_AZBonusBangup = GetPhantomSample("AZBonusBangup", true);
            this.pSample_AZBonusBangupStinger = GetPhantomSample("AZBonusBangupStinger", true);
            this.pSample_AZBonusIntro = GetPhantomSample("AZBonusIntro", true);
            this.pSample_AZBonusLoop = GetPhantomSample("AZBonusLoop", true);
            this.pSample_AZBonusOutro = GetPhantomSample("AZBonusOutro", true);
            this.pSample_AZBonusTrig1 = GetPhantomSample("AZBonusTrig1", true);
            this.pSample_AZBonusTrig3 = GetPhantomSample("AZBonusTrig3", true);
            this.pSample_AZBonusTrig5 = GetPhantomSample("AZBonusTrig5", true);
            this.pSample_AZBonusTriggered = GetPhantomSample("AZBonusTriggered", true);
            this.pSample_AZFeechDragonWildDrops = GetPhantomSample("AZFeechDragonWildDrops", true);
            this.pSample_AZFeechDragonWildLands = GetPhantomSample("AZFeechDragonWildLands", true);
            this.pSample_AZFeechHorseStack = GetPhantomSample("AZFeechHorseStack", true);
            // These writes go into the three-slot array created by the field initializer, so they
            // need no allocation here.
            this.pSample_AZFeechMatchExplosion[0] = GetPhantomSample("AZFeechMatchExplosion1", true);
            this.pSample_AZFeechMatchExplosion[1] = GetPhantomSample("AZFeechMatchExplosion2", true);
            this.pSample_AZFeechMatchExplosion[2] = GetPhantomSample("AZFeechMatchExplosion3", true);
            this.pSample_AZFeechMatchFuse = GetPhantomSample("AZFeechMatchFuse", true);
            this.pSample_AZFeechRabbitFlowers = GetPhantomSample("AZFeechRabbitFlowers", true);
            this.pSample_AZFeechRabbitHops = GetPhantomSample("AZFeechRabbitHops", true);
            this.pSample_AZFeechSnakePoison = GetPhantomSample("AZFeechSnakePoison", true);
            this.pSample_AZFeechSnakeReelsMelting = GetPhantomSample("AZFeechSnakeReelsMelting", true);
            this.pSample_AZFeechSnakeSlither = GetPhantomSample("AZFeechSnakeSlither", true);
            this.pSample_AZPaysCounterloop1 = GetPhantomSample("AZPaysCounterloop1", true);
            this.pSample_AZPaysCounterloop2 = GetPhantomSample("AZPaysCounterloop2", true);
            this.pSample_AZPaysCounterloop3 = GetPhantomSample("AZPaysCounterloop3", true);
            this.pSample_AZPaysCounterloopStinger = GetPhantomSample("AZPaysCounterloopStinger", true);
            this.pSample_AZPaysJacksLargeLoop = GetPhantomSample("AZPaysJacksLargeLoop", true);
            this.pSample_AZPaysJacksLargeStinger = GetPhantomSample("AZPaysJacksLargeStinger", true);
            this.pSample_AZPaysJacksSmallLoop = GetPhantomSample("AZPaysJacksSmallLoop", true);
            this.pSample_AZPaysJacksSmallStinger = GetPhantomSample("AZPaysJacksSmallStinger", true);
            this.pSample_AZPaysMicro = GetPhantomSample("AZPaysMicro", true);
            this.pSample_AZPaysSmallPay1 = GetPhantomSample("AZPaysSmallPay1", true);
            this.pSample_AZPaysSmallPay2 = GetPhantomSample("AZPaysSmallPay2", true);
            this.pSample_AZPaysSmallPay3 = GetPhantomSample("AZPaysSmallPay3", true);
            this.pSample_AZStoryboardAmbient = GetPhantomSample("AZStoryboardAmbient", true);
            this.pSample_AZStoryboardIntro = GetPhantomSample("AZStoryboardIntro", true);
            this.pSample_AZStoryboardLoop = GetPhantomSample("AZStoryboardLoop", true);

            // The array is indexed so that 0 gives Trig1, 1 gives Trig3, and 2, 3 and 4 all give
            // Trig5. With five entries, indices 0 to 4 are valid. It has to be built after those
            // samples load, because the initializer copies the field references as they are at
            // this point.
            this.pSamples_BonusTrigs = new PhantomSample[] 
            { 
                this.pSample_AZBonusTrig1, this.pSample_AZBonusTrig3, 
                this.pSample_AZBonusTrig5, this.pSample_AZBonusTrig5,
                this.pSample_AZBonusTrig5
            };
            // Index 0 to 2 maps to Counterloop1 to Counterloop3.
            this.pSamples_CounterLoops = new PhantomSample[] { this.pSample_AZPaysCounterloop1, this.pSample_AZPaysCounterloop2, this.pSample_AZPaysCounterloop3 };
            // Index 0 to 2 maps to SmallPay1 to SmallPay3.
            this.pSamples_SmallPays = new PhantomSample[] { this.pSample_AZPaysSmallPay1, this.pSample_AZPaysSmallPay2, this.pSample_AZPaysSmallPay3 };
        }
    }
}
