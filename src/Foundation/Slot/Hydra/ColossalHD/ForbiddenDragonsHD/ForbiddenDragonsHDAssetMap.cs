/*
 * Loads the art, sound, font, animation, particle and layout assets for one slot game from a
 * PhantomAssetBundle and exposes them as public fields for other code to read. The constructor
 * only hands the bundle and stage size to the base class. The overridden InitializeAssets then
 * fills the fields in a fixed order: tile maps, help texture lists, single textures, samples,
 * font, math and coordinate loaders, AE compositions, particle systems, and last the two slot
 * tables that point into the tile maps. Two private helpers build numbered asset names and turn
 * them into texture lists. Fields stay null until InitializeAssets runs. IL2CPP emits no array
 * bounds, null or divide-by-zero checks for this class, so every index written here must stay in
 * range and every field must be set before it is used.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD
{
	using P31SCMsg;
    using P31SlotSession.Hydra;

    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// This sample class creates the map,
    /// loads the assets and creates the PhantomTileMaps.
    /// </summary>
    [Il2CppSetOption(Option.ArrayBoundsChecks,  false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class ForbiddenDragonsHDAssetMap : AssetMap
	{
		#region Private Variables
		private const int NUMBER_OF_NON_ALPHA_SHEETS = 3;
		private const int NUMBER_OF_REELS = 6;
		/// <summary>
		/// Sets the outer size of pParticle_FireTransfer and bounds its fill loop. The inner size
		/// is the literal 6 in both the allocation and the inner loop, so changing this constant
		/// changes only the row count.
		/// </summary>
		private const int NUMBER_OF_ROWS = 13;
        #endregion

        #region CoordAndMath
        /// <summary>
        /// Assigned in InitializeAssets by GetCoordLoader, using the data name held in
        /// FORBIDDEN_DRAGONS_COORDS. It is null before that call.
        /// </summary>
        public CoordLoader coordLoader_ForbiddenDragon;
		/// <summary>
		/// Assigned by GetMathLoader, which takes no name argument, unlike the coordinate loader.
		/// Which math data it reads is therefore decided by the base class.
		/// </summary>
		public MathLoader mathLoader_ForbiddenDragons;

        #endregion

        #region PhantomTileMaps

        // main normal area
        public PhantomTileMap pTileMap_MainNormalSymbols;
		/// <summary>
		/// Holds the four oversized base-game tiles. Slots 1, 4, 17 and 18 of
		/// pAnimTilemap_MainNormal point at its tiles 0 to 3.
		/// </summary>
		public PhantomTileMap pTileMap_MainNormalOversizedSymbols;
		/// <summary>
		/// Holds the 23 colossal base-game tiles. Slots 25 to 30 take tiles 0 to 5, slots 32 to 47
		/// take tiles 6 to 21, and slot 23 takes tile 22.
		/// </summary>
		public PhantomTileMap pTileMap_MainColossalSymbols;
		/// <summary>
		/// Holds four oversized colossal tiles, used by slots 24, 31, 48 and 49 in that order.
		/// </summary>
		public PhantomTileMap pTileMap_MainColossalOversizedSymbols;

		// free spin area
		public PhantomTileMap pTileMap_MainFreeSpinSymbols;
		/// <summary>
		/// The four free-spin tile maps mirror the base-game maps entry for entry: same count and
		/// same order, with FS inserted into each name. pAnimTilemap_FreeNormal therefore uses them
		/// with exactly the base-game slot and tile numbering.
		/// </summary>
		public PhantomTileMap pTileMap_MainFreeSpinOversizedSymbols;
		public PhantomTileMap pTileMap_MainColossalFreeSpinsSymbols;
		public PhantomTileMap pTileMap_MainColossalFreeSpinsOversizedSymbols;
		#endregion

		#region PhantomArrayList<PhantomTexture>
		/// <summary>
		/// Holds the textures HelpPayText_01 to HelpPayText_12 at positions 0 to 11. The names are
		/// produced by GenerateText and loaded by GeneratePhantomTextures.
		/// </summary>
		public PhantomArrayList<PhantomTexture> pList_HelpPayText;
		/// <summary>
		/// Holds HelpSymbol_01 to HelpSymbol_10 at positions 0 to 9.
		/// </summary>
		public PhantomArrayList<PhantomTexture> pList_HelpSymbol;
		/// <summary>
		/// Holds HelpPay_01 to HelpPay_14 at positions 0 to 13.
		/// </summary>
		public PhantomArrayList<PhantomTexture> pList_HelpPay;
		#endregion

		#region PhantomTextures
		/// <summary>
		/// Loaded from the JSON name FSReelPlate, the same name later used for
		/// pTexture_FreeSpinReelPlateDrawable.
		/// </summary>
		public PhantomTexture pTexture_FreeSpinReelPlate;
		public PhantomTexture pTexture_HelpBonusSymbol;
		public PhantomTexture pTexture_HelpWildSymbol;
		public PhantomTexture pTexture_LogoInfoText;
		public PhantomTexture pTexture_Paytable;
		public PhantomTexture pTexture_Period;
		public PhantomTexture pTexture_ReelSet;
		public PhantomTexture pTexture_ReelPlate;
		public PhantomTexture pTexture_TouchButton;
		public PhantomTexture pTexture_HelpScreenBackGround;
        public PhantomTexture pTexture_BaseGamePlay;
        public PhantomTexture pTexture_FreeSpinBonus;
        public PhantomTexture pTexture_FreeSpinReelPlateDrawable;
        public PhantomTexture pTexture_WinLine;
        #endregion

        #region Constants
        /// <summary>
        /// These constants are sample names passed to GetPhantomSample. Each of the 14 constants
        /// feeds exactly one pSample field below, in the same order.
        /// </summary>
        private const string WILD = "WILD";
        private const string VANHELSING_BONUS_OPEN = "VanHelsing_BonusOpen";
        private const string MAX_BET = "maxbet";
        private const string FS_BONUS_TRIGGER = "FS_BONUS_TRIG";
        private const string FORBIDDEN_DRAGONS_LOOP = "Forbidden_Dragons_Loop";
        private const string FORBIDDEN_DRAGONS_INTRO = "Forbidden_Dragons_Intro";
        private const string FORBIDDEN_DRAGONS_BONUS_TALLY = "Forbidden_Dragons_Bonus_Tally";
        private const string FORBIDDEN_DRAGONS_BANGUP_LOOP = "Forbidden_Dragons_Bangup_Loop";
        private const string FORBIDDEN_DRAGONS_BANGUP_END = "Forbidden_Dragons_Bangup_End";
        private const string BONUS_TRIGGER_2 = "BONUS_TRIG2";
        private const string BONUS_TRIGGER_1 = "BONUS_TRIG1";
        private const string BONUS_TRIGGER_FREESPIN_PLACARD = "BONUS_TRIG_FSPIN_PLACARD";
        private const string BONUS_OPEN_TRANSITION = "BONUS_OPEN_TRANSITION";
        private const string BONUS_END_TRANSITION = "BONUS_END_TRANSITION";
        #endregion

        #region PhantomSamples
        /// <summary>
        /// All 14 samples are assigned in the PhantomSample block of InitializeAssets. Every call
        /// passes true as the second argument.
        /// </summary>
        public PhantomSample pSample_Wild;
        public PhantomSample pSample_Vanhelsing_Bonus_Open;
        public PhantomSample pSample_Max_Bet;
        public PhantomSample pSample_Fs_Bonus_Trigger;
        public PhantomSample pSample_Forbidden_Dragons_Loop;
        public PhantomSample pSample_Forbidden_Dragons_Intro;
        public PhantomSample pSample_Forbidden_Dragons_Bonus_Tally;
        public PhantomSample pSample_Forbidden_Dragons_Bangup_Loop;
        public PhantomSample pSample_Forbidden_Dragons_Bangup_End;
        public PhantomSample pSample_Bonus_Trigger_2;
        public PhantomSample pSample_Bonus_Trigger_1;
        public PhantomSample pSample_Bonus_Trigger_FreeSpin_Placard;
        public PhantomSample pSample_Bonus_Open_Transition;
        public PhantomSample pSample_Bonus_End_Transition;
        #endregion

        #region PhantomFonts
        public PhantomFont pFont_TallyFont;
        /// <summary>
        /// Data name handed to GetCoordLoader for coordLoader_ForbiddenDragon. It sits in the font
        /// region, but only the coordinate loader uses it.
        /// </summary>
        private const string FORBIDDEN_DRAGONS_COORDS = "ForbiddenDragonsHDCoords";
        #endregion

        #region private static files

        #region AE_Strings

        #region Bonus AE
        /// <summary>
        /// These are AE composition data names. Each is passed once to GetAeComposition, and each
        /// feeds the ae_ field whose name matches it.
        /// </summary>
        private const string AE_BONUS_SYMBOL = "SymbolBonusAECompData";
        private const string AE_COLOSSAL_BONUS_SYMBOL = "SymbolColBonusAECompData";
        private const string AE_COLOSSAL_WILD = "SymbolColWildAECompData";
        private const string AE_WILD = "SymbolWildAECompData";
        private const string AE_TALLY_SCREEN = "TallyScreenAECompData";
        private const string AE_FREE_SPIN_INFO_FIVEX = "FSFiveXAECompData";
        #endregion
        #endregion
        #endregion

        #region Particle Systems
        /// <summary>
        /// These are particle system names. The first, second, third and fifth fill the four single
        /// pParticle_ fields one to one. PARTICLE_FIRE_TRANSFER is fetched once for every cell of
        /// pParticle_FireTransfer.
        /// </summary>
        private const string PARTICLE_FAST_TRANSITION = "FDragon_FastTransition";
		private const string PARTICLE_TRANSITION = "FDragon_Transition";
        private const string PARTICLE_INFO_FIVEX = "InfoFiveX";
		private const string PARTICLE_FIRE_TRANSFER = "FireTransfer";
        private const string PARTICLE_TRANSITION_OUT = "FDragonFireTransition";

        public PhantomParticleSystem pParticle_FastTransition;
		public PhantomParticleSystem pParticle_Transition;
        public PhantomParticleSystem pParticle_InfoFiveX;
		/// <summary>
		/// Loaded from PARTICLE_TRANSITION_OUT, so its particle name differs from its field name.
		/// </summary>
		public PhantomParticleSystem pParticle_TransitionOut;


        /// <summary>
        /// The fire transfer is not static as it is orientated around the wheel
        /// 13 rows with 6 in each row
        /// </summary>
        public PhantomParticleSystem[][] pParticle_FireTransfer;
		#endregion

		#region AnimatingTileMaps
		/// <summary>
		/// Table of 58 slots, indexed by slot number. Each slot picks a base-game tile map and a
		/// tile within it; unassigned slots stay null, so code reading the table must handle null
		/// entries.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_MainNormal;
		/// <summary>
		/// Free-spin twin of pAnimTilemap_MainNormal, with the same slot numbers mapped to the same
		/// tile numbers, but in the FS tile maps.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_FreeNormal;
		#endregion

		#region AnimatingAEComps
		/// <summary>
		/// The bonus, colossal bonus and tally compositions keep whatever loop setting
		/// GetAeComposition gives them. Only the wild, colossal wild and ae_Free_Spins_InfoFiveX
		/// compositions receive a SetLoopFlag call.
		/// </summary>
		public AnimatingAEComposition ae_BonusSymbol;
		public AnimatingAEComposition ae_ColossalBonusSymbol;
		public AnimatingAEComposition ae_WildSymbol;
		public AnimatingAEComposition ae_TallyScreen;
        public AnimatingAEComposition ae_ColossalWildSymbol;
		/// <summary>
		/// Switched to looping right after it is loaded, unlike the two wild compositions, which
		/// are set to not loop.
		/// </summary>
		public AnimatingAEComposition ae_Free_Spins_InfoFiveX;
        #endregion

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD.ForbiddenDragonsHDAssetMap"/> class.
        /// </summary>
        /// <param name="pBundle">P bundle.</param>
        /// <param name="stageWidth">Stage width.</param>
        /// <param name="stageHeight">Stage height.</param>
        public ForbiddenDragonsHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Initializes this instance of the asset map.
		/// </summary>
		protected override void InitializeAssets()
		{
			// main normal - not free spins

			// normal classes with a set size, no height or width different
			string[] string_SymbolImage = {"SymbolA2", "SymbolA3", "SymbolB1", "SymbolB2", "SymbolB3", "SymbolB4", "SymbolC",
				"SymbolD", "SymbolE", "SymbolF", "SymbolG", "SymbolH", "SymbolI", "SymbolJ", "SymbolWild" };
			// There are 15 names here. The slot code below hands this map the tile numbers 0 to
			// 14, one per name, so adding, removing or reordering a name needs a matching change
			// to the slot assignments.
			pTileMap_MainNormalSymbols = GetPhantomTileMap(string_SymbolImage);

			// bonus symbols and 1 more - height of each 4
			string[] string_SymbolImageOversized = {"SymbolA1", "SymbolA4", "SymbolBonus1", "SymbolBonus2"};
			// The four names match tile numbers 0 to 3, used by slots 1, 4, 17 and 18.
			pTileMap_MainNormalOversizedSymbols = GetPhantomTileMap(string_SymbolImageOversized);

			// normal colossal classes with a set size, no height or width different
			string[] string_SymbolColImage = {"SymbolColA2", "SymbolColA3", "SymbolColA4", "SymbolColA5", "SymbolColA6",
				"SymbolColA7", "SymbolColB1", "SymbolColB2", "SymbolColB3", "SymbolColB4", "SymbolColB5", "SymbolColB6",
				"SymbolColB7", "SymbolColB8", "SymbolColC", "SymbolColD", "SymbolColE", "SymbolColF", "SymbolColG",
				"SymbolColH", "SymbolColI", "SymbolColJ", "SymbolColWild"};
			// The 23 names match tile numbers 0 to 22, used by the colossal slots of
			// pAnimTilemap_MainNormal.
			pTileMap_MainColossalSymbols = GetPhantomTileMap(string_SymbolColImage);

			// colossal symbols a1 and 8, symbol bonus1 and 2
			string[] string_SymbolColImageOversized = { "SymbolColA1", "SymbolColA8", "SymbolColBonus1", "SymbolColBonus2"};
			// The four names match tile numbers 0 to 3, used by slots 24, 31, 48 and 49.
			pTileMap_MainColossalOversizedSymbols = GetPhantomTileMap(string_SymbolColImageOversized);

			// main free spins - normal free spins

			// normal classes with a set size, no height or width different
			string[] string_FreeSpinSymbolImage = {"SymbolFSA2", "SymbolFSA3", "SymbolFSB1", "SymbolFSB2", "SymbolFSB3",
				"SymbolFSB4", "SymbolFSC", "SymbolFSD", "SymbolFSE", "SymbolFSF", "SymbolFSG", "SymbolFSH", "SymbolFSI",
				"SymbolFSJ", "SymbolFSWild"};
			// Same 15 entries in the same order as string_SymbolImage, so the free-spin slots
			// reuse the base-game tile numbers 0 to 14.
			pTileMap_MainFreeSpinSymbols = GetPhantomTileMap(string_FreeSpinSymbolImage);

			// bonus symbols and 1 more - height of each 4
			string[] string_FreeSpinSymbolImageOversized = { "SymbolFSA1", "SymbolFSA4", "SymbolFSBonus1", "SymbolFSBonus2" };
			// Same four entries and order as the base-game oversized list.
			pTileMap_MainFreeSpinOversizedSymbols = GetPhantomTileMap(string_FreeSpinSymbolImageOversized);

			// normal colossal classes with a set size, no height or width different
			string[] string_FreeSpinColossalSymbolImage = {"SymbolFSColA2", "SymbolFSColA3", "SymbolFSColA4",
				"SymbolFSColA5", "SymbolFSColA6", "SymbolFSColA7", "SymbolFSColB1", "SymbolFSColB2", "SymbolFSColB3",
				"SymbolFSColB4", "SymbolFSColB5", "SymbolFSColB6", "SymbolFSColB7", "SymbolFSColB8", "SymbolFSColC",
				"SymbolFSColD", "SymbolFSColE", "SymbolFSColF", "SymbolFSColG", "SymbolFSColH", "SymbolFSColI",
				"SymbolFSColJ", "SymbolFSColWild"};
			// Same 23 entries and order as string_SymbolColImage, so the free-spin colossal slots
			// reuse tile numbers 0 to 22.
			pTileMap_MainColossalFreeSpinsSymbols = GetPhantomTileMap(string_FreeSpinColossalSymbolImage);

			// colossal symbols a1 and 8, symbol bonus1 and 2
			string[] string_FreeSpinColossalSymbolImageOversized = { "SymbolFSColA1", "SymbolFSColA8",
				"SymbolFSColBonus1", "SymbolFSColBonus2"};
			// Four entries, used by free-spin slots 24, 31, 48 and 49.
			pTileMap_MainColossalFreeSpinsOversizedSymbols = GetPhantomTileMap(string_FreeSpinColossalSymbolImageOversized);

			#region PhantomList Pay/PayText/Symbol

            // Each count must equal the number of numbered textures present in the bundle, because
            // GenerateText names them 01 up to the count. With 12, the names run from
            // HelpPayText_01 to HelpPayText_12.
            int int_numberOfPayTextSections = 12;
			string[] string_HelpPayText = GenerateText("HelpPayText", int_numberOfPayTextSections);
			// The same count is passed to both helpers, which keeps the loop in
			// GeneratePhantomTextures inside the array that GenerateText returns.
			pList_HelpPayText = GeneratePhantomTextures(string_HelpPayText, int_numberOfPayTextSections);

			// With 10, the names are HelpSymbol_01 to HelpSymbol_09 with a leading zero, then
			// HelpSymbol_10 without one.
			int int_numberOfSymbolIcons = 10;
			string[] string_HelpSymbol = GenerateText("HelpSymbol", int_numberOfSymbolIcons);
			pList_HelpSymbol = GeneratePhantomTextures(string_HelpSymbol, int_numberOfSymbolIcons);

			// With 14, the names run from HelpPay_01 to HelpPay_14.
			int int_numberOfPaySections = 14;
			string[] string_HelpPay = GenerateText("HelpPay", int_numberOfPaySections);
			pList_HelpPay = GeneratePhantomTextures(string_HelpPay, int_numberOfPaySections);
			#endregion

			#region PhantomTextures Json
			// JSON names and field names differ in places: pTexture_Paytable loads PayTable,
			// pTexture_HelpScreenBackGround loads HelpScreenBG and pTexture_FreeSpinReelPlate
			// loads FSReelPlate. Search by the JSON string when tracing an asset.
			pTexture_BaseGamePlay = GetPhantomTextureFromJSON("BaseGamePlay");
			pTexture_FreeSpinBonus = GetPhantomTextureFromJSON("FreeSpinBonus");
			pTexture_FreeSpinReelPlate = GetPhantomTextureFromJSON("FSReelPlate");
			pTexture_HelpBonusSymbol = GetPhantomTextureFromJSON("HelpBonusSymbol");
			pTexture_HelpWildSymbol = GetPhantomTextureFromJSON("HelpWildSymbol");
			pTexture_LogoInfoText = GetPhantomTextureFromJSON("LogoInfoText");
			pTexture_Paytable = GetPhantomTextureFromJSON("PayTable");
			pTexture_Period = GetPhantomTextureFromJSON("Period");
			pTexture_ReelSet = GetPhantomTextureFromJSON("ReelSet");
			pTexture_ReelPlate = GetPhantomTextureFromJSON("ReelPlate");
			// This is a second load of FSReelPlate. Whether it returns the same object as
			// pTexture_FreeSpinReelPlate is decided by GetPhantomTextureFromJSON.
			pTexture_FreeSpinReelPlateDrawable = GetPhantomTextureFromJSON("FSReelPlate");
			pTexture_TouchButton = GetPhantomTextureFromJSON("TouchButton");
			pTexture_HelpScreenBackGround = GetPhantomTextureFromJSON("HelpScreenBG");
            pTexture_WinLine = GetPhantomTextureFromJSON("WinLine");
            #endregion

            #region PhantomSample
            // Each call pairs one name constant with its field, and all of them pass true as the
            // second argument.
            pSample_Wild = GetPhantomSample(WILD, true);
            pSample_Vanhelsing_Bonus_Open = GetPhantomSample(VANHELSING_BONUS_OPEN, true);
            pSample_Max_Bet = GetPhantomSample(MAX_BET, true);
            pSample_Fs_Bonus_Trigger = GetPhantomSample(FS_BONUS_TRIGGER, true);
            pSample_Forbidden_Dragons_Loop = GetPhantomSample(FORBIDDEN_DRAGONS_LOOP, true);
            pSample_Forbidden_Dragons_Intro = GetPhantomSample(FORBIDDEN_DRAGONS_INTRO, true);
            pSample_Forbidden_Dragons_Bonus_Tally = GetPhantomSample(FORBIDDEN_DRAGONS_BONUS_TALLY, true);
            pSample_Forbidden_Dragons_Bangup_Loop = GetPhantomSample(FORBIDDEN_DRAGONS_BANGUP_LOOP, true);
            pSample_Forbidden_Dragons_Bangup_End = GetPhantomSample(FORBIDDEN_DRAGONS_BANGUP_END, true);
            pSample_Bonus_Trigger_2 = GetPhantomSample(BONUS_TRIGGER_2, true);
            pSample_Bonus_Trigger_1 = GetPhantomSample(BONUS_TRIGGER_1, true);
            pSample_Bonus_Trigger_FreeSpin_Placard = GetPhantomSample(BONUS_TRIGGER_FREESPIN_PLACARD, true);
            pSample_Bonus_Open_Transition = GetPhantomSample(BONUS_OPEN_TRANSITION, true);
            pSample_Bonus_End_Transition = GetPhantomSample(BONUS_END_TRANSITION, true);
            #endregion

            #region PhantomFont
            // Taken from the asset Font1, with TallyFont_ passed as the second argument.
            pFont_TallyFont = GetPhantomFont("Font1", "TallyFont_");
            #endregion

            #region MathLoader and CoordLoader Json

            // The math loader is requested with no name; the coordinate loader on the next line is
            // given FORBIDDEN_DRAGONS_COORDS.
            mathLoader_ForbiddenDragons = GetMathLoader();
			coordLoader_ForbiddenDragon = GetCoordLoader(FORBIDDEN_DRAGONS_COORDS);
            #endregion

            #region PhantomAEComp
            // Each AE composition is fetched by its data name constant.
            ae_BonusSymbol = GetAeComposition(AE_BONUS_SYMBOL);
            ae_ColossalBonusSymbol = GetAeComposition(AE_COLOSSAL_BONUS_SYMBOL);
            ae_WildSymbol = GetAeComposition(AE_WILD);
			// The wild composition is set to not loop right after it is loaded. The second
			// argument, -1, is the same in all three SetLoopFlag calls.
			ae_WildSymbol.SetLoopFlag(false, -1);
            ae_TallyScreen = GetAeComposition(AE_TALLY_SCREEN);
            ae_ColossalWildSymbol = GetAeComposition(AE_COLOSSAL_WILD);
			// The colossal wild gets the same non-looping setting as the normal wild.
			ae_ColossalWildSymbol.SetLoopFlag(false, -1);
            ae_Free_Spins_InfoFiveX = GetAeComposition(AE_FREE_SPIN_INFO_FIVEX);
			// This composition is the only one here set to loop.
			ae_Free_Spins_InfoFiveX.SetLoopFlag(true, -1);
            #endregion

            #region ParticleSystems

            // One particle system is fetched per name constant and stored in its own field.
            pParticle_FastTransition = GetParticleSystem(PARTICLE_FAST_TRANSITION);
			pParticle_Transition = GetParticleSystem(PARTICLE_TRANSITION);
            pParticle_InfoFiveX = GetParticleSystem(PARTICLE_INFO_FIVEX);
            pParticle_TransitionOut = GetParticleSystem(PARTICLE_TRANSITION_OUT);


            // The outer array is sized by NUMBER_OF_ROWS, giving rows 0 to 12.
            pParticle_FireTransfer = new PhantomParticleSystem[NUMBER_OF_ROWS][];


			for (var i = 0; i < NUMBER_OF_ROWS; i++)
			{
				// The inner size is the literal 6, the same bound the inner loop uses on the next
				// line, so both must change together.
				pParticle_FireTransfer[i] = new PhantomParticleSystem[6];
				for (var y = 0; y < 6; y++)
				{
					// GetParticleSystem is called anew for every cell, and Clone is called on each
					// result. Each of the 78 cells (13 times 6) therefore holds what its own Clone
					// call returned.
					pParticle_FireTransfer[i][y] = GetParticleSystem(PARTICLE_FIRE_TRANSFER).Clone();
					// ActivateFullOffset(true) is applied to each cell as soon as it is created.
					pParticle_FireTransfer[i][y].ActivateFullOffset(true);
				}
			}
            #endregion

            #region AnimatingTileMaps
            // Slot numbers run from 0 to 57. Slots 0 to 18 and 23 to 49 are assigned below, 46 in
            // all. Slots 19 to 22 and 50 to 57 are never assigned and stay null.
            pAnimTilemap_MainNormal = new AnimatingTileMap[58];

			// Index establishment
			int int_Index_Main_TileMapNormal = 0;
			int int_Index_Main_TileMapOversizedNormal = 0;
			int int_Index_Main_TileMapColossal = 0;
			int int_Index_Main_TileMapOversizedColossal = 0;

			// Normal
			// AnimatingTilemap init for the main normal area
			// non bonus bonus symbols
			pAnimTilemap_MainNormal[2] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[3] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			// Slot 4 is skipped in this run because it belongs to the oversized map, so slots 3
			// and 5 get the consecutive tiles 1 and 2.
			pAnimTilemap_MainNormal[5] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[6] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[7] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[8] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[9] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[10] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[11] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[12] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[13] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[14] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[15] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			pAnimTilemap_MainNormal[16] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal++);
			// The counter reaches 14 after the fourteen calls above, and this last call passes it
			// without ++. Slot 0 therefore gets tile 14, which pairs with the fifteenth and last
			// entry of string_SymbolImage.
			pAnimTilemap_MainNormal[0] = new AnimatingTileMap(pTileMap_MainNormalSymbols, null, int_Index_Main_TileMapNormal);

			// BonusSymbols and Bonus1
			// index in oversized tilemaps 0, 1, 2, 3
			pAnimTilemap_MainNormal[1] = new AnimatingTileMap(pTileMap_MainNormalOversizedSymbols, null, int_Index_Main_TileMapOversizedNormal++);
			pAnimTilemap_MainNormal[4] = new AnimatingTileMap(pTileMap_MainNormalOversizedSymbols, null, int_Index_Main_TileMapOversizedNormal++);
			pAnimTilemap_MainNormal[17] = new AnimatingTileMap(pTileMap_MainNormalOversizedSymbols, null, int_Index_Main_TileMapOversizedNormal++);
			// Slot 18 takes tile 3 without incrementing, which uses up the four tiles of the
			// oversized map.
			pAnimTilemap_MainNormal[18] = new AnimatingTileMap(pTileMap_MainNormalOversizedSymbols, null, int_Index_Main_TileMapOversizedNormal);

			// Colossal
			// BonusSymbols and Bonus1 tilemaps are added after the normal tilemaps
			// atlas[3] above is the end of the normal tilemaps
			// anything with a width and height 2x2
			int_Index_Main_TileMapColossal = 0;
			// Slot 31 is skipped in this run because it belongs to the oversized colossal map, so
			// slots 30 and 32 take the consecutive tiles 5 and 6.
			pAnimTilemap_MainNormal[25] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[26] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[27] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[28] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[29] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[30] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[32] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[33] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[34] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[35] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[36] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[37] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[38] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[39] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[40] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[41] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[42] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[43] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[44] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[45] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[46] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			pAnimTilemap_MainNormal[47] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal++);
			// Slots 25 to 30 and 32 to 47 have used tiles 0 to 21, so slot 23 gets tile 22. It is
			// the only slot built with the two extra arguments 0 and 7, and the counter is not
			// advanced after it.
			pAnimTilemap_MainNormal[23] = new AnimatingTileMap(pTileMap_MainColossalSymbols, null, int_Index_Main_TileMapColossal, 0, 7);

			// Oversized symbols in atlas[8] for colossal symbols
			// Index in colossal atlas are 0, 1, 2, 3
			// anything with a width and height 2x4 
			pAnimTilemap_MainNormal[24] = new AnimatingTileMap(pTileMap_MainColossalOversizedSymbols, null, int_Index_Main_TileMapOversizedColossal++);
			// Slots 24, 31, 48 and 49 take tiles 0, 1, 2 and 3 of the oversized colossal map.
			pAnimTilemap_MainNormal[31] = new AnimatingTileMap(pTileMap_MainColossalOversizedSymbols, null, int_Index_Main_TileMapOversizedColossal++);
			pAnimTilemap_MainNormal[48] = new AnimatingTileMap(pTileMap_MainColossalOversizedSymbols, null, int_Index_Main_TileMapOversizedColossal++);
			pAnimTilemap_MainNormal[49] = new AnimatingTileMap(pTileMap_MainColossalOversizedSymbols, null, int_Index_Main_TileMapOversizedColossal);

			// END Normal

			// FREE SPIN - NORMAL AND COLOSSAL

			pAnimTilemap_FreeNormal = new AnimatingTileMap[58];

			// Index establishment
			int int_Index_Normal_TileMapNormal = 0;
			// The free-spin block repeats the base-game assignments slot for slot. It uses its own
			// four counters, each starting at 0, so the two tables stay independent.
			int int_Index_Normal_TileMapOversizedNormal = 0;
			int int_Index_Normal_TileMapColossal = 0;
			int int_Index_Normal_TileMapOversizedColossal = 0;

			// Normal 
			// AnimatingTilemap init for the free spins area
			// non bonus bonus symbols
			pAnimTilemap_FreeNormal[2] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			// As in the base game, slot 2 gets tile 0, slot 3 gets tile 1 and slot 5 gets tile 2.
			pAnimTilemap_FreeNormal[3] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[5] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[6] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[7] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[8] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[9] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[10] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[11] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[12] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[13] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[14] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[15] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			pAnimTilemap_FreeNormal[16] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal++);
			// Slot 0 again gets tile 14, here from the free-spin tile map.
			pAnimTilemap_FreeNormal[0] = new AnimatingTileMap(pTileMap_MainFreeSpinSymbols, null, int_Index_Normal_TileMapNormal);

			// BonusSymbols and Bonus1
			// Index in oversized tilemaps are 0, 1, 2, 3
			// symbols with a width and height of 2x4
			pAnimTilemap_FreeNormal[1] = new AnimatingTileMap(pTileMap_MainFreeSpinOversizedSymbols, null, int_Index_Normal_TileMapOversizedNormal++);
			// Slots 1, 4, 17 and 18 take the oversized free-spin tiles 0 to 3.
			pAnimTilemap_FreeNormal[4] = new AnimatingTileMap(pTileMap_MainFreeSpinOversizedSymbols, null, int_Index_Normal_TileMapOversizedNormal++);
			pAnimTilemap_FreeNormal[17] = new AnimatingTileMap(pTileMap_MainFreeSpinOversizedSymbols, null, int_Index_Normal_TileMapOversizedNormal++);
			pAnimTilemap_FreeNormal[18] = new AnimatingTileMap(pTileMap_MainFreeSpinOversizedSymbols, null, int_Index_Normal_TileMapOversizedNormal);

			// Colossal
			// BonusSymbols and Bonus1 tilemaps are added after the normal tilemaps
			// atlas[3] above is the end of the normal tilemaps
			int_Index_Normal_TileMapColossal = 0;
			// Slots 25 to 30 take tiles 0 to 5, and slots 32 to 47 take tiles 6 to 21.
			pAnimTilemap_FreeNormal[25] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[26] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[27] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[28] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[29] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[30] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[32] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[33] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[34] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[35] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[36] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[37] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[38] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[39] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[40] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[41] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[42] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[43] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[44] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[45] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[46] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			pAnimTilemap_FreeNormal[47] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal++);
			// Slot 23 gets tile 22 with the extra arguments 0 and 7, the same as in the base-game
			// table.
			pAnimTilemap_FreeNormal[23] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsSymbols, null, int_Index_Normal_TileMapColossal, 0, 7);

			// Oversized symbols in atlas[8] for colossal symbols
			// Index in colossal atlas are 0, 1, 2, 3
			pAnimTilemap_FreeNormal[24] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsOversizedSymbols, null, int_Index_Normal_TileMapOversizedColossal++);
			pAnimTilemap_FreeNormal[31] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsOversizedSymbols, null, int_Index_Normal_TileMapOversizedColossal++);
			pAnimTilemap_FreeNormal[48] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsOversizedSymbols, null, int_Index_Normal_TileMapOversizedColossal++);
			// After this line, slots 19 to 22 and 50 to 57 of the free-spin table also remain
			// null.
			pAnimTilemap_FreeNormal[49] = new AnimatingTileMap(pTileMap_MainColossalFreeSpinsOversizedSymbols, null, int_Index_Normal_TileMapOversizedColossal);

			// END FREE SPIN - NORMAL AND COLOSSAL
            #endregion
		}

		/// <summary>
		/// Generates the phantom textures.
		/// </summary>
		/// <returns>The phantom textures.</returns>
		/// <param name="string_HelpPayTexts">String help pay texts.</param>
		/// <param name="numberOfTextures">Number of textures.</param>
		private PhantomArrayList<PhantomTexture> GeneratePhantomTextures(string[] string_HelpPayTexts, int numberOfTextures)
		{
			// A new list is created on every call, so each help field gets its own list object.
			PhantomArrayList<PhantomTexture> texture = new PhantomArrayList<PhantomTexture>();
			// The loop runs to numberOfTextures rather than to the array length. Every caller here
			// passes the same count it gave GenerateText, so the two always match.
			for(int index = 0; index < numberOfTextures; index++)
			{
				// Names are looked up in array order, so position k of the list holds the texture
				// for name k. For example, HelpPayText_01 lands at position 0.
				PhantomTexture texture_text = GetPhantomTextureFromJSON(string_HelpPayTexts[index]);
				texture.Add(texture_text);
			}
			// With a count of 0 or less the loop body never runs, and an empty list is returned.
			return texture;
		}

		/// <summary>
		/// Generates the text string arrays.
		/// </summary>
		/// <returns>The text.</returns>
		/// <param name="jsonText">Json text.</param>
		/// <param name="numberOfTexts">Number of texts.</param>
		private string[] GenerateText(string jsonText, int numberOfTexts)
		{
			// The array length equals the count. A count of 0 gives an empty array, and a negative
			// count makes the allocation throw.
			string[] string_HelpPayText = new string[numberOfTexts];
			// The index starts at 1, so names are numbered 1 to the count while being stored at
			// index - 1.
			for(int index = 1; index <= numberOfTexts; index++)
			{
				// Numbers below 10 get a leading zero so that they have two digits.
				// GenerateText("HelpPay", 14) yields HelpPay_01 to HelpPay_09, then HelpPay_10 to
				// HelpPay_14; a count of 100 or more would yield three-digit numbers from _100 on.
				if(index < 10)
				{
					// index must be appended with a 0
					string_HelpPayText[index - 1] = jsonText + "_0" + index;
				}
				else 
				{
					// index must be appended normally
					string_HelpPayText[index - 1] = jsonText + "_" + index;
				}
			}
			// A new array is returned on each call, with exactly numberOfTexts names.
			return string_HelpPayText;
		}
	}
}
