/*
 * Loads and prepares the assets this slot game's code reads from a PhantomAssetBundle: symbol
 * compositions and tile maps, sound samples, a font, movie sprites, the math model, payline data
 * and preloaded effect definitions. InitializeAssets does this loading in one pass and fills the
 * public fields that other game code reads. CreateSymbolList later turns the per-symbol tile maps
 * and compositions into HydraSymbol objects, attaching particle effects to the compositions as it
 * goes. CreateSprite builds every non-font sprite made here and records each one in a dictionary
 * keyed by asset name; movie sprites also go into spriteMovies_All. Symbol arrays are indexed by
 * symbol id, 0 to 18.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Timers;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop
{
    /// <summary>
    /// Game-specific asset map. Most fields stay unset until InitializeAssets has run, and the
    /// symbol and sprite helpers rely on the collections that method creates.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonKingOfPopAssetMap : AssetMap
    {
        // VFX
        public AnimatingAEComposition[] aeComps_Symbols;
        /// <summary>
        /// Tile maps per symbol id, parallel to aeComps_Symbols: both have 19 slots indexed by the
        /// same id. Unlike aeComps_Symbols, every slot here is filled, because each tileMapSet name
        /// is non-empty.
        /// </summary>
        private AnimatingTileMap[] _animTileMaps_Symbols;
        /// <summary>
        /// Suffix appended to a base name to form the bundle key of an AE composition definition,
        /// e.g. "Symbols_Wild" becomes "Symbols_Wild_AECompData".
        /// </summary>
        private const string _string_AEComp = "_AECompData";

        /// <summary>
        /// Must be built before CreateSymbolList runs, because SetupSymbolParticles embeds clones
        /// of it into several symbol compositions.
        /// </summary>
        public AnimatingAEComposition aeComp_PayBox;

        // SFX
        public PhantomSample[] samples_Reel_Stops;
        public PhantomSample[] samples_BG_ANT;
        public PhantomSample[] samples_BG_CR;
        /// <summary>
        /// The two SC reel-spin arrays hold five entries each, but some entries are the same object
        /// as another entry rather than separate loads; see InitializeAssets.
        /// </summary>
        public PhantomSample[] _samples_SC_ReelSpin_Vids;
        public PhantomSample[] _samples_SC_ReelSpin_Wild;
        public PhantomSample[] samples_Moon_Walk_Wild_Hit;
        public PhantomSample[] samples_MoonWalk_Wild_Bangups;
        public PhantomSample[] samples_Bad_Wild_Bangups;
        public PhantomSample[][][] samples_Celebrations;

        public PhantomSample sample_Beat_It_Counter;
        public PhantomSample sample_Beat_It_Stinger;
        public PhantomSample sample_SC_Counter;
        public PhantomSample sample_SC_Stinger;
        public PhantomSample sample_Ant_Windup;
        public PhantomSample sample_Beat_It_ButtonPress_Intro;
        public PhantomSample sample_Beat_It_ButtonPress_Loop;
        public PhantomSample sample_Beat_It_Hi_Win;
        public PhantomSample sample_Beat_It_Hi_Win_Stinger;
        public PhantomSample sample_Beat_It_Wait_Loop;
        public PhantomSample sample_Beat_It_Wheel_Hit;
        public PhantomSample sample_Beat_It_WildDelivery_Comp;
        public PhantomSample sample_Beat_It_WildDelivery_Comp2;
        public PhantomSample sample_Beat_It_WildDelivery_Comp3;
        public PhantomSample sample_Beat_It_Win;
        public PhantomSample sample_BG_MoonWalk_ReelSpin;
        public PhantomSample sample_BG_ReelSpin;
        public PhantomSample sample_BILLY_JEAN_MOON_WALK_SPIN;
        public PhantomSample sample_MJKP_GameIntro;
        public PhantomSample sample_SC_ButtonPress;
        public PhantomSample sample_SC_ButtonPress_Intro;
        public PhantomSample sample_SC_ButtonPress_Loop;
        public PhantomSample sample_SC_Wait_Loop;
        public PhantomSample sample_SC_Wheel_Hit;
        public PhantomSample sample_SC_WildSparkle;
        public PhantomSample sample_SC_Win;
        public PhantomSample sample_Slice_to_Multiplierwheel_Roll_Up;
        public PhantomSample[] samples_Stacked_Wilds_Woosh_Only;
        public PhantomSample[] samples_Stacked_Wild_Hit_Only;
        public PhantomSample sample_Wheel_Tick_Single_Hit;
        public PhantomSample sample_Wheel_Touch_Screen;
        public PhantomSample sample_Wheel_Wait_Loop;
        public PhantomSample sample_Win_Celebration_Big;
        public PhantomSample sample_Wheel_Rise12_sec;

        // Custom FONTs
        public PhantomFont _font_TallyFont;
        public PhantomFont _font_FreeGameFont;

        // Sprite Movies 
        public List<PhantomSprite> spriteMovies_All;
        public PhantomSprite spriteMovie_SC_Intro;
        public PhantomSprite spriteMovie_BT_Intro;
        public PhantomSprite spriteMovie_BT_Wild_Intro;
        public PhantomSprite[] spriteMovies_SC_Wilds;
        public PhantomSprite[] spriteMovies_BT_Wilds;
        public PhantomSprite spriteMovie_BadWilds;
        public PhantomSprite spriteMovie_MoonWalkWilds;

        // SPRITE MANAGEMENT
        private Dictionary<string, List<PhantomSprite>> _sprites_TrackedSprites;
        /// <summary>
        /// Font sprites made by CreateSpriteFontTracked, kept apart from the name-keyed dictionary.
        /// </summary>
        private List<PhantomSprite> _sprites_TrackedFonts;

        // Math
        public MathLoader mathLoader_Game;
        public MichaelJacksonKingOfPopMathModel mathModel;

        //coords
        public PaylineConfigData pPaylines;

        public string string_ReelFrame = "ReelFrame";
        public string string_BKG_BG = "Bkg_BG";
        public string string_BKG_FG_SC = "SC_Bkg";
        public string string_BKG_FG_BI = "BFG_Bkg";

        /// <summary>
        /// Used both as a particle system name and, with _string_AEComp appended, as a composition
        /// key in the preload list.
        /// </summary>
        public string string_SC_WildReveal = "SC_WildReveal";

        public MichaelJacksonKingOfPopAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            // Created first because CreateSprite writes into this dictionary, and CreateSprite is
            // first reached through AttachEFX a few steps below.
            _sprites_TrackedSprites = new Dictionary<string, List<PhantomSprite>>();
            _sprites_TrackedFonts = new List<PhantomSprite>();
            
            // Nineteen slots, one per symbol id; the loops below and CreateSymbolList use the same
            // fixed count. spriteMovies_All must likewise exist before the first movie sprite is
            // created.
            this.aeComps_Symbols = new AnimatingAEComposition[19];
            this._animTileMaps_Symbols = new AnimatingTileMap[19];
            spriteMovies_All = new List<PhantomSprite>();

            // Runs after the arrays above are allocated and before any bundle lookup this method
            // makes.
            base.InitializeAssets();
            // Assigned before the Coords lookups that follow, GetMidPoint here and GetRect in
            // CreateSymbolList.
            this.assetMapCoordLoader = this.GetCoordLoader("MichaelJacksonKingOfPopHD_UNITYCoords");
            this.mathLoader_Game = this.GetMathLoader();

            // One shared position, passed to every movie sprite created below.
            PhantomPoint midPoint = Coords.GetMidPoint(4);

            mathModel = new MichaelJacksonKingOfPopMathModel();
            // SetMathLoader comes before InitMathVars; keep this order when changing the setup.
            mathModel.SetMathLoader(this.mathLoader_Game);
            mathModel.InitMathVars();

            pPaylines = new PaylineConfigData(GetTextAssetData("MJ_KingOfPop_Paylines"));

            // Goes through this class's GetAeComposition, so the key looked up is
            // "Symbols_Payline_AECompData". Layer 7 is then replaced in the clone, not in the
            // composition the lookup returned.
            this.aeComp_PayBox = GetAeComposition("Symbols_Payline").Clone();
            this.AttachEFX(aeComp_PayBox, 7, "Payline", true, false, true);

            // Position in this array is the symbol id. Slots 5 to 10 are empty strings, so those
            // ids get a null composition and later get no particles or animation duration in
            // CreateSymbolList. For example, slot 11 loads "Symbols_Jackpot_AECompData".
            string[] symbolReelStops = new string[] { "Symbols_Wild", "Symbols_Sym_A", "Symbols_Sym_B", "Symbols_Sym_C", "Symbols_Sym_D", string.Empty, string.Empty, string.Empty, string.Empty,string.Empty, string.Empty, "Symbols_Jackpot", "Symbols_Bns_Trigger", "Symbols_MStack_Wild", "Symbols_MStack_WildJackpot", "Symbols_MStack_WildBns", "Symbols_MW_DWild", "Symbols_MW_DWildJackpot", "Symbols_MW_DWildBns" };
            if (symbolReelStops != null && symbolReelStops.Length > 0)
            {
                for (int i = 0; i < symbolReelStops.Length; i++)
                {
                    // Every slot must be a string, not null, since an instance method is called on
                    // it; the empty string marks "no composition".
                    if (!symbolReelStops[i].Equals(string.Empty))
                    {
                        this.aeComps_Symbols[i] = this.GetAeComposition(symbolReelStops[i]).Clone();
                    }
                    else
                    {
                        this.aeComps_Symbols[i] = null;
                    }
                }
            }

            this._font_TallyFont = this.GetPhantomFont("Font1", "Tally_");

            // SFX
            this.samples_BG_ANT = CreatePhantomSamples("BG_ANT_", 3);

            // Loads Reel_Stop_1 to Reel_Stop_5. The BG_ANT_ set above works the same way with
            // three samples.
            this.samples_Reel_Stops = CreatePhantomSamples("Reel_Stop_", 5);
            
            // These suffixes are not a run starting at 1, so the names are listed by hand instead
            // of using CreatePhantomSamples.
            this.samples_BG_CR = new PhantomSample[5];
            this.samples_BG_CR[0] = this.GetPhantomSample("BG_CR_1", true);
            this.samples_BG_CR[1] = this.GetPhantomSample("BG_CR_2", true);
            this.samples_BG_CR[2] = this.GetPhantomSample("BG_CR_3", true);
            this.samples_BG_CR[3] = this.GetPhantomSample("BG_CR_11", true);
            this.samples_BG_CR[4] = this.GetPhantomSample("BG_CR_25", true);
            // Each entry is its own lookup of the same sample name, unlike the SC reel-spin arrays
            // below, where entries share one reference.
            this.samples_Moon_Walk_Wild_Hit = new PhantomSample[4];
            this.samples_Moon_Walk_Wild_Hit[0] = this.GetPhantomSample("Moon_Walk_Wild_Hit", true);
            this.samples_Moon_Walk_Wild_Hit[1] = this.GetPhantomSample("Moon_Walk_Wild_Hit", true);
            this.samples_Moon_Walk_Wild_Hit[2] = this.GetPhantomSample("Moon_Walk_Wild_Hit", true);
            this.samples_Moon_Walk_Wild_Hit[3] = this.GetPhantomSample("Moon_Walk_Wild_Hit", true);
            this.samples_MoonWalk_Wild_Bangups = new PhantomSample[3];
            this.samples_MoonWalk_Wild_Bangups[0] = this.GetPhantomSample("BJ_Short_CR", true);
            this.samples_MoonWalk_Wild_Bangups[1] = this.GetPhantomSample("BJ_Med_CR", true);
            this.samples_MoonWalk_Wild_Bangups[2] = this.GetPhantomSample("BJ_Long_CR", true);
            this.samples_Bad_Wild_Bangups = new PhantomSample[3];
            this.samples_Bad_Wild_Bangups[0] = this.GetPhantomSample("MoonWalk_CR_Short", true);
            this.samples_Bad_Wild_Bangups[1] = this.GetPhantomSample("MoonWalk_CR_Med", true);
            this.samples_Bad_Wild_Bangups[2] = this.GetPhantomSample("MoonWalk_CR_Long", true);

            // Five entries from three lookups: entries 2 and 3 are the same reference as entry 0,
            // so indexes 0, 2 and 3 all play SC_WildTransfer1.
            this._samples_SC_ReelSpin_Wild = new PhantomSample[5];
            this._samples_SC_ReelSpin_Wild[0] = this.GetPhantomSample("SC_WildTransfer1", true);
            this._samples_SC_ReelSpin_Wild[1] = this.GetPhantomSample("SC_WildTransfer2", true);
            this._samples_SC_ReelSpin_Wild[2] = this._samples_SC_ReelSpin_Wild[0];
            this._samples_SC_ReelSpin_Wild[3] = this._samples_SC_ReelSpin_Wild[0];
            this._samples_SC_ReelSpin_Wild[4] = this.GetPhantomSample("SC_WildTransfer3", true);
            
            // Entry 2 shares entry 0 (SC_WildLeft) and entry 4 shares entry 1 (SC_WildMid); entry
            // 3 is its own lookup of SC_WildCenter.
            this._samples_SC_ReelSpin_Vids = new PhantomSample[5];
            this._samples_SC_ReelSpin_Vids[0] = this.GetPhantomSample("SC_WildLeft", true);
            this._samples_SC_ReelSpin_Vids[1] = this.GetPhantomSample("SC_WildMid", true);
            this._samples_SC_ReelSpin_Vids[2] = this._samples_SC_ReelSpin_Vids[0];
            this._samples_SC_ReelSpin_Vids[3] = this.GetPhantomSample("SC_WildCenter", true);
            this._samples_SC_ReelSpin_Vids[4] = this._samples_SC_ReelSpin_Vids[1];
            
            // Indexed as [group][tier][part]. Group 0 is the Beat_It set, 1 the SC set and 2 the
            // wheel set. Tier 0 is the mega win, down to tier 3 for the low win. Part 0 is the
            // main sample and part 1 the stinger. For example, [1][2][1] is SC_Low_Win_Stinger.
            this.samples_Celebrations = new PhantomSample[3][][];
            for (int i = 0; i < 3; i++)
            {
                this.samples_Celebrations[i] = new PhantomSample[4][];
                for (int j = 0; j < 4; j++)
                {
                    this.samples_Celebrations[i][j] = new PhantomSample[2];
                }
            }
            this.samples_Celebrations[0][0][0] = this.GetPhantomSample("Beat_It_Mega_Win", true);
            this.samples_Celebrations[0][1][0] = this.GetPhantomSample("Beat_It_Hi_Win", true);
            this.samples_Celebrations[0][2][0] = this.GetPhantomSample("Beat_It_Med_Win", true);
            this.samples_Celebrations[0][3][0] = this.GetPhantomSample("Beat_It_Low_Win", true);
            this.samples_Celebrations[0][0][1] = this.GetPhantomSample("Beat_It_Mega_Win_Stinger", true);
            this.samples_Celebrations[0][1][1] = this.GetPhantomSample("Beat_It_Hi_Win_Stinger", true);
            this.samples_Celebrations[0][2][1] = this.GetPhantomSample("Beat_It_Med_Win_Stinger", true);
            this.samples_Celebrations[0][3][1] = this.GetPhantomSample("Beat_It_Low_Win_Stinger", true);
            
            this.samples_Celebrations[1][0][0] = this.GetPhantomSample("SC_Mega_Win", true);
            this.samples_Celebrations[1][1][0] = this.GetPhantomSample("SC_High_Win", true);
            this.samples_Celebrations[1][2][0] = this.GetPhantomSample("SC_Med_Win", true);
            this.samples_Celebrations[1][3][0] = this.GetPhantomSample("SC_Low_Win", true);
            // In the SC and wheel groups, tier pairs share a stinger name: tiers 0 and 1 load one
            // name, and tiers 2 and 3 load another.
            this.samples_Celebrations[1][0][1] = this.GetPhantomSample("SC_High_Win_Stinger", true);
            this.samples_Celebrations[1][1][1] = this.GetPhantomSample("SC_High_Win_Stinger", true);
            this.samples_Celebrations[1][2][1] = this.GetPhantomSample("SC_Low_Win_Stinger", true);
            this.samples_Celebrations[1][3][1] = this.GetPhantomSample("SC_Low_Win_Stinger", true);

            this.samples_Celebrations[2][0][0] = this.GetPhantomSample("Multi_Wheel_Mega_Win", true);
            this.samples_Celebrations[2][1][0] = this.GetPhantomSample("Multi_Wheel_High_Win", true);
            this.samples_Celebrations[2][2][0] = this.GetPhantomSample("Wheel_Med_Win", true);
            this.samples_Celebrations[2][3][0] = this.GetPhantomSample("Wheel_Low_Win", true);
            this.samples_Celebrations[2][0][1] = this.GetPhantomSample("Multi_Wheel_Win_Stinger", true);
            this.samples_Celebrations[2][1][1] = this.GetPhantomSample("Multi_Wheel_Win_Stinger", true);
            this.samples_Celebrations[2][2][1] = this.GetPhantomSample("Wheel_Win_Stinger", true);
            this.samples_Celebrations[2][3][1] = this.GetPhantomSample("Wheel_Win_Stinger", true);

            this.sample_Ant_Windup = this.GetPhantomSample("Ant_Windup", true);
            this.sample_Beat_It_Counter = this.GetPhantomSample("Beat_FG_CR_LOOP", true);
            this.sample_Beat_It_Stinger = this.GetPhantomSample("Beat_FG_CR_STINGER", true);
            this.sample_Beat_It_ButtonPress_Intro = this.GetPhantomSample("Beat_It_ButtonPress_Intro", true);
            this.sample_Beat_It_ButtonPress_Loop = this.GetPhantomSample("Beat_It_ButtonPress_Loop", true);
            this.sample_Beat_It_Wait_Loop = this.GetPhantomSample("Beat_It_Wait_Loop", true);
            this.sample_Beat_It_Wheel_Hit = this.GetPhantomSample("Beat_It_Wheel_Hit", true);
            this.sample_Beat_It_WildDelivery_Comp = this.GetPhantomSample("Beat_It_WildDelivery_Comp", true);
            this.sample_Beat_It_WildDelivery_Comp2 = this.GetPhantomSample("Beat_It_WildDelivery_Comp2", true);
            this.sample_Beat_It_WildDelivery_Comp3 = this.GetPhantomSample("Beat_It_WildDelivery_Comp3", true);
            this.sample_Beat_It_Win = this.GetPhantomSample("Beat_It_Win", true);
            this.sample_BG_MoonWalk_ReelSpin = this.GetPhantomSample("BG_MoonWalk_ReelSpin", true);
            this.sample_BG_ReelSpin = this.GetPhantomSample("BG_ReelSpin", true);
            this.sample_BILLY_JEAN_MOON_WALK_SPIN = this.GetPhantomSample("BILLY_JEAN_MOON_WALK_SPIN", true);
            this.sample_MJKP_GameIntro = this.GetPhantomSample("MJKP_GameIntro", true);
            this.sample_SC_Counter = this.GetPhantomSample("SC_FG_CR_LOOP", true);
            this.sample_SC_Stinger = this.GetPhantomSample("SC_FG_CR_STINGER", true);
            this.sample_SC_ButtonPress = this.GetPhantomSample("SC_ButtonPress", true);
            this.sample_SC_ButtonPress_Intro = this.GetPhantomSample("SC_ButtonPress_Intro", true);
            this.sample_SC_ButtonPress_Loop = this.GetPhantomSample("SC_ButtonPress_Loop", true);
            this.sample_SC_Wait_Loop = this.GetPhantomSample("SC_WaitLoop", true);
            this.sample_SC_Wheel_Hit = this.GetPhantomSample("SC_WheelHit", true);
            this.sample_SC_WildSparkle = this.GetPhantomSample("SC_WildSparkle", true);
            this.sample_Slice_to_Multiplierwheel_Roll_Up = this.GetPhantomSample("Slice_to_Multiplierwheel_Roll_Up", true);

            // Five entries, each filled by its own lookup of Stacked_Wilds_Woosh_Only.
            this.samples_Stacked_Wilds_Woosh_Only = new PhantomSample[5];
            for (int i = 0; i < 5; i++)
            {
                this.samples_Stacked_Wilds_Woosh_Only[i] = GetPhantomSample("Stacked_Wilds_Woosh_Only", true);
            }

            this.samples_Stacked_Wild_Hit_Only = new PhantomSample[2];
            this.samples_Stacked_Wild_Hit_Only[0] = this.GetPhantomSample("Stacked_Wild_Hit_Only", true);
            this.samples_Stacked_Wild_Hit_Only[1] = this.GetPhantomSample("Stacked_Wild_Hit_Only", true);
            this.sample_Wheel_Tick_Single_Hit = this.GetPhantomSample("Wheel_Tick_Single_Hit", true);
            this.sample_Wheel_Touch_Screen = this.GetPhantomSample("Wheel_Touch_Screen", true);
            this.sample_Wheel_Wait_Loop = this.GetPhantomSample("Wheel_Wait_Loop", true);
            this.sample_Win_Celebration_Big = this.GetPhantomSample("Win_Celebration_Big", true);
            this.sample_Wheel_Rise12_sec = this.GetPhantomSample("Wheel_Rise12_sec", true);
            // VFX
            string[] tileMapSet = {
                                      "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D",
                                      "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_J", "Sym_Jackpot", "Sym_Bns",
                                      "Sym_MStack_Wild", "Sym_MStack_WildJackpot", "Sym_MStack_WildBns",
                                      "Sym_MW_DWild", "Sym_MW_DWildJackpot", "Sym_MW_DWildBns" };

            // One tile map per symbol id, including ids 5 to 10 (Sym_E to Sym_J), which have no
            // composition. CreateSymbol indexes this array directly by id, so it must stay 19
            // long.
            for (int i = 0; i < 19; i++)
            {
                _animTileMaps_Symbols[i] = CreateAnimatingTileMap(tileMapSet[i]);
            }

            // Wild Sprite Movies
            this.spriteMovie_MoonWalkWilds = this.CreateSprite("MJKingOfPop_MoonWalkWild", 3, midPoint);
            // Asset type 3 is a movie: CreateSprite scales it by 2, starts it at once, and adds it
            // to spriteMovies_All and the tracked dictionary.
            this.spriteMovie_BadWilds = this.CreateSprite("MJKingOfPop_WildStackIntro", 3, midPoint);
            // Same sharing pattern as the Vids samples: entry 2 is entry 0 and entry 4 is entry 1,
            // with entry 3 on its own. These movies use fade level 0.75 instead of the default 0.
            this.spriteMovies_SC_Wilds = new PhantomSprite[5];
            this.spriteMovies_SC_Wilds[0] = this.CreateSprite("MJKingOfPop_SmoothCriminal_WildLeft", 3, midPoint, 0.75f);
            this.spriteMovies_SC_Wilds[1] = this.CreateSprite("MJKingOfPop_SmoothCriminal_WildMid", 3, midPoint, 0.75f);
            this.spriteMovies_SC_Wilds[2] = this.spriteMovies_SC_Wilds[0];
            this.spriteMovies_SC_Wilds[3] = this.CreateSprite("MJKingOfPop_SmoothCriminal_WildRight", 3, midPoint, 0.75f);
            this.spriteMovies_SC_Wilds[4] = this.spriteMovies_SC_Wilds[1];
            this.spriteMovie_BT_Intro = this.CreateSprite("MJKingOfPop_BeatIt_Intro", 3, midPoint);
            this.spriteMovie_SC_Intro = this.CreateSprite("MJKingOfPop_SmoothCriminal_Intro", 3, midPoint);
            this.spriteMovie_BT_Wild_Intro = this.CreateSprite("MJKingOfPop_BeatIt_WildReveal_Intro", 3, midPoint);
            // Only three distinct movie assets are used. Entries 3 and 4 are new sprites of
            // WildReveal_02 and _03, mirrored horizontally with an x scale of -1.
            this.spriteMovies_BT_Wilds = new PhantomSprite[5];
            this.spriteMovies_BT_Wilds[0] = this.CreateSprite("MJKingOfPop_BeatIt_WildReveal_01", 3, midPoint);
            this.spriteMovies_BT_Wilds[1] = this.CreateSprite("MJKingOfPop_BeatIt_WildReveal_02", 3, midPoint);
            this.spriteMovies_BT_Wilds[2] = this.CreateSprite("MJKingOfPop_BeatIt_WildReveal_03", 3, midPoint);
            this.spriteMovies_BT_Wilds[3] = this.CreateSprite("MJKingOfPop_BeatIt_WildReveal_02", 3, midPoint);
            this.spriteMovies_BT_Wilds[3].SetXScale(-1);
            this.spriteMovies_BT_Wilds[4] = this.CreateSprite("MJKingOfPop_BeatIt_WildReveal_03", 3, midPoint);
            this.spriteMovies_BT_Wilds[4].SetXScale(-1);

            // Preload AE comps and particle systems
            this.bundle.GetAnimatingAeCompositionDef("Cel_BigWinText_AECompData");
            // Return values are discarded; only the lookup by name matters here.
            this.bundle.GetAnimatingAeCompositionDef("Cel_ColWinText_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("Cel_Statue_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("MStack_Wild_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("MStack_Wild_Stop_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("MStack_WildStackPass_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("MStack_WildStackStop_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("MW_Wild_Reveal_AECompData");
            // Builds "SC_WildReveal_AECompData" from the field and the suffix; the next line looks
            // up the particle system under the bare name.
            this.bundle.GetAnimatingAeCompositionDef(this.string_SC_WildReveal + MichaelJacksonKingOfPopAssetMap._string_AEComp);
            this.bundle.GetParticleSystemDef(this.string_SC_WildReveal);
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Arm_Intro_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Bkg_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Multi_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Multi_Frame_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Multi_Intro_AECompData");
            this.bundle.GetParticleSystemDef("Wheel_Multi_Intro");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Multi_Title_Intro_AECompData");
            this.bundle.GetParticleSystemDef("Wheel_Multi_Title_Intro");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Needle_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_PressToSlide_Idle_AECompData");
            this.bundle.GetParticleSystemDef("Wheel_PressToSlide_Idle");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_PressToSlide_Intro_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_PressToSlide_Outro_AECompData");
            this.bundle.GetParticleSystemDef("Wheel_PressToSlide_Outro");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Tally_AECompData");
            this.bundle.GetParticleSystemDef("Wheel_Tally");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Title_AECompData");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_Trans_AECompData");
            this.bundle.GetParticleSystemDef("Wheel_Trans");
            this.bundle.GetParticleSystemDef("ATTACH_Wheel_PressToSlide_Intro");
            this.bundle.GetParticleSystemDef("ATTACH_Wheel_Title");
            this.bundle.GetParticleSystemDef("BFG_PressToStart_Intro");
            this.bundle.GetParticleSystemDef("BFG_PressToStart_Intro");
            this.bundle.GetAnimatingAeCompositionDef("SC_PressToStart_Intro_AECompData");
            this.bundle.GetParticleSystemDef("SC_PressToStart_Intro");
            this.bundle.GetParticleSystemDef("BFG_WildReveal");
            this.bundle.GetParticleSystemDef("Cel_BigColWin_Intro");
            this.bundle.GetParticleSystemDef("Cel_BigColWin_Loop");
            this.bundle.GetParticleSystemDef("MW_Lights");
            this.bundle.GetParticleSystemDef("MW_Wild_Reveal");
            this.bundle.GetParticleSystemDef("SymBnsHit");
            this.bundle.GetParticleSystemDef("Wheel_Win");
            this.bundle.GetParticleSystemDef("Wheel_Win_Multi");
            this.bundle.GetAnimatingAeCompositionDef("Wheel_AECompData");
        }

        /// <summary>
        /// Hides the base method rather than overriding it, so only calls made through this type
        /// get the suffix, e.g. "Wheel" becomes "Wheel_AECompData". A call made through an AssetMap
        /// reference reaches the base version with the name unchanged.
        /// </summary>
        public new AnimatingAEComposition GetAeComposition(string uniqueIdentifier)
        {
            return base.GetAeComposition(uniqueIdentifier + _string_AEComp);
        }

        /// <summary>
        /// Loads count samples named tag plus a number from 1 to count, e.g. ("Reel_Stop_", 5)
        /// gives Reel_Stop_1 to Reel_Stop_5. A count of 0 yields an empty array.
        /// </summary>
        private PhantomSample[] CreatePhantomSamples(string tag, int count)
        {
            PhantomSample[] tempValues = new PhantomSample[count];
            for (int i = 0; i < count; i++)
            {
                tempValues[i] = this.GetPhantomSample(tag + (i+1), true);
            }
            return tempValues;
        }

        private AnimatingTileMap CreateAnimatingTileMap(string baseAssetName)
        {
            // Wraps a lookup of a single tile map name; the second constructor argument is passed
            // as null.
            return new AnimatingTileMap(GetPhantomTileMap(new string[] { baseAssetName }), null);
        }

        /// <summary>
        /// Creates a particle sprite (asset type 1) named sAttachLayer at fade level 1, swaps it
        /// into layer iLayer of the composition and returns it. bLoops stays at its default, so the
        /// cloned particle system is set not to loop. The sprite is also recorded in the tracked
        /// dictionary under sAttachLayer. Every call in this class passes false for
        /// bActivateFullOffset and true for bCloneInsteadOfReplace.
        /// </summary>
        public PhantomSprite AttachEFX(AnimatingAEComposition aeComp_AttachTo, int iLayer, string sAttachLayer, bool bLayersAnimateSimultaneously = true, bool bActivateFullOffset = true, bool bCloneInsteadOfReplace = false)
        {
            PhantomSprite efxSprite = CreateSprite(sAttachLayer, 1, default(PhantomPoint), 1f, bActivateFullOffset);
            aeComp_AttachTo.ReplaceLayerWithPhantomSprite(iLayer, efxSprite, bCloneInsteadOfReplace);
            aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously(bLayersAnimateSimultaneously);
            return efxSprite;
        }

        // SYMBOLS
        private HydraSymbol CreateSymbol(int iSymbolIndex, float fWidth, float fHeight)
        {
            // The symbol id doubles as the tile map index, so iSymbolIndex must be 0 to 18.
            return new HydraSymbol(iSymbolIndex, this._animTileMaps_Symbols[iSymbolIndex], fWidth, fHeight);
        }

        /// <summary>
        /// Returns a new 19-element array with one HydraSymbol per id, all sized by Coords rect 7;
        /// InitializeAssets must have run first. The compositions are the shared aeComps_Symbols
        /// entries, so every call of this method runs SetupSymbolParticles on them again.
        /// </summary>
        public HydraSymbol[] CreateSymbolList(int iReelSetID)
        {
            int iIndex = 0;
            HydraSymbol symbol;
            HydraSymbol[] symList = new HydraSymbol[19];
            PhantomRect rRect = Coords.GetRect(7);

            for (; iIndex < 19; iIndex++)
            {
                symbol = this.CreateSymbol(iIndex, rRect.w, rRect.h);
                symbol.SetRenderBehavior(true, false);

                // IsInstanceOfType returns false for null, which is how ids 5 to 10 skip the
                // particle setup and keep the symbol's default animation duration.
                if (typeof(AnimatingAEComposition).IsInstanceOfType(this.aeComps_Symbols[iIndex]))
                {
                    this.SetupSymbolParticles(this.aeComps_Symbols[iIndex], iIndex);
                    symbol.SetAnimationDuration(this.aeComps_Symbols[iIndex].GetAnimationDuration());
                }

                symList[iIndex] = symbol;
            }

            return symList;
        }

        /// <summary>
        /// Attaches particle sprites, and for some ids a clone of aeComp_PayBox, to fixed layers of
        /// a symbol's composition; each layer number belongs to that symbol's composition. Ids
        /// without a case get only the simultaneous-animation flag.
        /// </summary>
        private void SetupSymbolParticles(AnimatingAEComposition aeComp, int symEnum)
        {
            aeComp.SetAttachedLayersToAnimateSimultaneously(true);

            switch (symEnum)
            {
                case 0:
                    this.AttachEFX(aeComp, 16, "SymWild", true, false, true);
                    this.AttachEFX(aeComp, 1, "SymWildBkg", true, false, true);
                    break;
                case 1:
                    this.AttachEFX(aeComp, 3, "SymA", true, false, true);
                    this.AttachEFX(aeComp, 1, "SymABkg", true, false, true);
                    break;
                case 2:
                    this.AttachEFX(aeComp, 1, "SymB", true, false, true);
                    break;
                case 3:
                    this.AttachEFX(aeComp, 1, "SymC", true, false, true);
                    break;
                case 4:
                    this.AttachEFX(aeComp, 3, "SymD", true, false, true); 
                    this.AttachEFX(aeComp, 1, "SymDBkg", true, false, true);
                    break;
                case 12:
                    this.AttachEFX(aeComp, 6, "SymBnsBkg", true, false, true);
                    this.AttachEFX(aeComp, 12, "SymBnsFrame", true, false, true);
                    break;
                case 11:
                    // Ids 11, 13, 14, 15, 17 and 18 embed aeComp_PayBox in one layer, and each
                    // such call makes its own clone.
                    aeComp.ReplaceLayerWithPhantomSprite(5, PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_PayBox.Clone()), true);
                    this.AttachEFX(aeComp, 6, "Jackpot", true, false, true);
                    break;
                case 13:
                    aeComp.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_PayBox.Clone()), true);
                    this.AttachEFX(aeComp, 7, "WildText", true, false, true);
                    break;
                case 14:
                // Ids 14 and 15 get identical treatment.
                case 15:
                    aeComp.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_PayBox.Clone()), true);
                    this.AttachEFX(aeComp, 12, "WildText", true, false, true);
                    this.AttachEFX(aeComp, 7, "WildSparkles", true, false, true);
                    break;
                case 16:
                    this.AttachEFX(aeComp, 15, "SymWild", true, false, true);
                    this.AttachEFX(aeComp, 2, "SymWildBkg", true, false, true);
                    break;
                // Ids 17 and 18 attach effects to the same layers, 15 and 20, and differ only in
                // the payline box layer (9 versus 10).
                case 18:
                    aeComp.ReplaceLayerWithPhantomSprite(10, PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_PayBox.Clone()), true);
                    this.AttachEFX(aeComp, 15, "WildSparkles", true, false, true);
                    this.AttachEFX(aeComp, 20, "WildText", true, false, true);
                    break;
                case 17:
                    aeComp.ReplaceLayerWithPhantomSprite(9, PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_PayBox.Clone()), true);
                    this.AttachEFX(aeComp, 15, "WildSparkles", true, false, true);
                    this.AttachEFX(aeComp, 20, "WildText", true, false, true);
                    break;
            }
        }

        // SPRITES
        public PhantomSprite CreateSprite(string assetName, int iAssetType, PhantomPoint midPoint = default(PhantomPoint), float fadeLevel = 0f, bool bActivateFullOffset = true, bool bLoops = false)
        {
            // iAssetType selects the kind of sprite: 0 is an AE composition (key gets the
            // _AECompData suffix), 1 a cloned particle system with looping set from bLoops, 2 a
            // texture from JSON and 3 a movie. bActivateFullOffset only affects particles.
            PhantomSprite sprite = null;
            switch (iAssetType)
            {
                case 0:
                    sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.GetAeComposition(assetName).Clone(), midPoint, fadeLevel);
                    break;
                case 1:
                    PhantomParticleSystem particleSystem = GetParticleSystem(assetName).Clone();
                    particleSystem.SetLoops(bLoops);
                    sprite = PhantomSpriteFactory.CreateParticleSprite(particleSystem, midPoint, fadeLevel, bActivateFullOffset);
                    break;
                case 2:
                    sprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON(assetName), midPoint, fadeLevel);
                    break;
                case 3:
                    sprite = PhantomSpriteFactory.CreateMovieSprite(assetName, midPoint, fadeLevel);
                    sprite.SetScale(2f);
                    sprite.StartAnimation();
                    // Only movies go into spriteMovies_All; every kind, movies included, is also
                    // tracked by name below.
                    this.spriteMovies_All.Add(sprite);
                    break;
                default:
                    // Any other asset type returns here, before tracking, so nothing is recorded
                    // for it.
                    return null;
            }

            // Several sprites can share one asset name, e.g. the "SymWild" attachments for ids 0
            // and 16, or "WildText" on ids 14 and 15. Each one is appended to that name's list
            // rather than replacing an earlier one.
            if (!this._sprites_TrackedSprites.ContainsKey(assetName))
            {
                this._sprites_TrackedSprites.Add(assetName, new List<PhantomSprite>());
            }
            this._sprites_TrackedSprites[assetName].Add(sprite);

            return sprite;
        }

        private PhantomSprite CreateSpriteFontTracked(PhantomFont font, PhantomPoint midPoint = default(PhantomPoint))
        {
            // Font sprites go only to their own list, not to the name-keyed dictionary.
            PhantomSprite sprite = PhantomSpriteFactory.CreateFontSprite(font, midPoint);
            this._sprites_TrackedFonts.Add(sprite);

            return sprite;
        }
    }
}
