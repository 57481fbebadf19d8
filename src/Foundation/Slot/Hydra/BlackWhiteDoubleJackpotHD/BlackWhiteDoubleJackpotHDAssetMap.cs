/*
 * Loads and holds every asset this slot game uses: reel textures, After Effects compositions,
 * mechanical reel seams and overlays, one tile map frame per symbol, sound samples, screen
 * coordinates, math data and payline configuration. The constructor only passes the bundle and
 * stage size to the base class, so every field keeps its initializer value (null or an empty
 * sample) until InitializeAssets runs. InitializeAssets calls the base version first and then
 * fills the fields, which stay public for the rest of the game to read.
 */
using System;
using UnityEngine;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
{
    //-------------------------------------------------------------------
    public class BlackWhiteDoubleJackpotHDAssetMap : AssetMap
	{
        /// <summary>
        /// Assigned at the end of InitializeAssets, together with the coordinates and payline data.
        /// </summary>
        public MathLoader pMaths;
        public CoordLoader pSlot_Coords;

        public PhantomTexture pTexture_ReelPlateA;
        public PhantomTexture pTexture_MiddleReelCover;
        public PhantomTexture pTexture_SymbolDimmer;

        public PhantomTileMap pTileMap_Main;
        public PhantomTileMap pTileMap_BlankSymbol;

        /// <summary>
        /// Indexed by symbol id, so its length comes from SYMBOL_COUNT (7) and each slot matches
        /// the position of its name in the names array below.
        /// </summary>
        public AnimatingTileMap[] pAnimTileMap_Main;

        /// <summary>
        /// Starts empty and is replaced by the loader's own list once the seam options are set.
        /// </summary>
        public PhantomArrayList<PhantomTexture> pList_SeamOptions = new PhantomArrayList<PhantomTexture>();
        /// <summary>
        /// Built with 3 reels of 22 stops each, which must agree with the reel data that drives the
        /// mechanical reels.
        /// </summary>
        public MechanicalReelLoader pMechanicalLoader = new MechanicalReelLoader(3 /*reels*/, 22 /*length of each*/);
        /// <summary>
        /// The outer level has 3 entries, one per reel; InitializeAssets replaces the whole array
        /// with the one the mechanical loader builds.
        /// </summary>
        public AnimatingAEComposition[][][] aeComp_MechOverlays = new AnimatingAEComposition[3][][];

        public AnimatingAEComposition pAEC_HelpPage;
        public AnimatingAEComposition pAEC_ReelPlate;

        /// <summary>
        /// Each sample starts as an empty PhantomSample so the fields are never null before
        /// InitializeAssets replaces them with loaded ones.
        /// </summary>
        public PhantomSample pSample_AlarmBell = new PhantomSample();
        public PhantomSample pSample_Anticipation_generic = new PhantomSample();
        public PhantomSample pSample_B7SizzlingCreditRack = new PhantomSample();
        public PhantomSample pSample_bonus_times_short = new PhantomSample();
        public PhantomSample pSample_bt_short_fadein = new PhantomSample();
        public PhantomSample pSample_bt_short_fadeout = new PhantomSample();
        public PhantomSample pSample_button_boit = new PhantomSample();
        public PhantomSample pSample_coinin = new PhantomSample();
        public PhantomSample pSample_credit = new PhantomSample();
        public PhantomSample pSample_credit_end = new PhantomSample();
        public PhantomSample pSample_credit_rack_2500_ms = new PhantomSample();
        public PhantomSample pSample_D7_LastReelStop_02 = new PhantomSample();
        public PhantomSample pSample_DJBW_Intro = new PhantomSample();
        public PhantomSample pSample_EH_Nudge_01 = new PhantomSample();
        public PhantomSample pSample_FireAnticipation01 = new PhantomSample();
        public PhantomSample pSample_FireAnticipation02 = new PhantomSample();
        public PhantomSample pSample_FireAnticipationSpin = new PhantomSample();
        public PhantomSample pSample_GTW_Spin = new PhantomSample();
        public PhantomSample pSample_hybridmaxcoin = new PhantomSample();
        public PhantomSample pSample_jackpot_celebration = new PhantomSample();
        public PhantomSample pSample_progWinRack = new PhantomSample();
        public PhantomSample pSample_reelspin1 = new PhantomSample();
        public PhantomSample pSample_reelspin2 = new PhantomSample();
        public PhantomSample pSample_reelspin3 = new PhantomSample();
        public PhantomSample pSample_reelspin4 = new PhantomSample();
        public PhantomSample pSample_ReelStop2 = new PhantomSample();
        public PhantomSample pSample_select = new PhantomSample();
        public PhantomSample pSample_start = new PhantomSample();

        /// <summary>
        /// Holds the four reel spin loops in order, so index 0 is reelspin1 and index 3 is
        /// reelspin4.
        /// </summary>
        public PhantomSample[] pSamples_ReelSpin;

        /// <summary>
        /// Parsed from the "BlackWhiteDoubleJackpotPaylineConfig" text asset when InitializeAssets
        /// runs.
        /// </summary>
        public PaylineConfigData pcd_BWDJP;
    
        public BlackWhiteDoubleJackpotHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            // Texture names are looked up in the bundle's JSON data, so a renamed asset must also
            // be renamed here.
            pTexture_ReelPlateA = GetPhantomTextureFromJSON("ReelPlateBG");
            pTexture_MiddleReelCover = GetPhantomTextureFromJSON("ReelCover");
            pTexture_SymbolDimmer = GetPhantomTextureFromJSON("SymbolDimmer");

            pAEC_HelpPage = GetAeComposition("HelpPage01_HelpPage01_AECompData");
            pAEC_ReelPlate = GetAeComposition("ReelPlateBG_ReelPlateBG_AECompData");

            // Mechanical reel list (until AE can do it for us).

            pMechanicalLoader.SetListOfSeamOptions(GetPhantomTextureFromJSON, "Seam0", string.Empty, 8 /*seams*/);
            // Read back only after SetListOfSeamOptions, because the loader builds the eight seam
            // textures (Seam0 prefix) in that call.
            pList_SeamOptions = pMechanicalLoader.GetListOfSeamsOptions();

            // Compositions are found by names built from the "Reel" prefix, the "_Reelstop" suffix
            // and whatever index the loader puts between them.
            aeComp_MechOverlays = pMechanicalLoader.GetMechOverlays(GetAeComposition, "Reel"/*prefix*/, "_Reelstop"/*suffix*/);

            // The order here sets each tile index and must match the symbol ids in
            // BlackWhiteDoubleJackpotHDSlotEnums, from 0 for the logo to 6 for the blank.
            string[] names = new string[] 
            {
				/*0*/"LogoSymbol",
                /*1*/"RedSevenSymbol",
                /*2*/"BlackSevenSymbol",
                /*3*/"WhiteSevenSymbol",
				/*4*/"FiveBarSymbol",
				/*5*/"BarSymbol",
                /*6*/"BlankSymbol"
			};
			// The blank gets its own one-tile map so its frame can be drawn apart from the main
			// symbol sheet.
			string[] blankSymbol = new string[] { "BlankSymbol" };

			pTileMap_Main = GetPhantomTileMap(names);
			pTileMap_BlankSymbol = GetPhantomTileMap(blankSymbol);

			// Tilemap Animating Version
			pAnimTileMap_Main = new AnimatingTileMap[(int)BlackWhiteDoubleJackpotHDSlotEnums.SYMBOL_COUNT];

            // The third argument is the tile index in pTileMap_Main, so RedSevenSymbol at index 1
            // uses tile 1; the other arguments are the same for all seven symbols.
            pAnimTileMap_Main[0] = new AnimatingTileMap(pTileMap_Main, null, 0, 0, 0, 16.0f, false, 0.0f, 0, 0);//LogoSymbol
            pAnimTileMap_Main[1] = new AnimatingTileMap(pTileMap_Main, null, 1, 0, 0, 16.0f, false, 0.0f, 0, 0);//RedSevenSymbol
            pAnimTileMap_Main[2] = new AnimatingTileMap(pTileMap_Main, null, 2, 0, 0, 16.0f, false, 0.0f, 0, 0);//BlackSevenSymbol
            pAnimTileMap_Main[3] = new AnimatingTileMap(pTileMap_Main, null, 3, 0, 0, 16.0f, false, 0.0f, 0, 0);//WhiteSevenSymbol

            pAnimTileMap_Main[4] = new AnimatingTileMap(pTileMap_Main, null, 4, 0, 0, 16.0f, false, 0.0f, 0, 0);//5_BarSymbol
            pAnimTileMap_Main[5] = new AnimatingTileMap(pTileMap_Main, null, 5, 0, 0, 16.0f, false, 0.0f, 0, 0);//BarSymbol


            // Uses tile 0 of the one-tile blank map rather than tile 6 of the main map, even
            // though the main map also holds BlankSymbol.
            pAnimTileMap_Main[6] = new AnimatingTileMap(pTileMap_BlankSymbol, null, 0, 0, 0, 16.0f, false, 0.0f, 0, 0);//BlankSymbol


            // Short one-shot effects play once; the other samples are loaded as looping and must be
            // stopped by their caller.
            pSample_AlarmBell = GetPhantomSample("AlarmBell", loop: true);
			// The loop flag set here is the only place a sample's repeat behaviour is chosen;
			// changing it changes whether callers must stop the sound.
			pSample_Anticipation_generic = GetPhantomSample("Anticipation_generic", loop: true);
			pSample_B7SizzlingCreditRack = GetPhantomSample("B7SizzlingCreditRack", loop: true);
			pSample_bonus_times_short = GetPhantomSample("bonus_times_short", loop: true);
			pSample_bt_short_fadein = GetPhantomSample("bt_short_fadein", loop: false);
			pSample_bt_short_fadeout = GetPhantomSample("bt_short_fadeout", loop: false);
			pSample_button_boit = GetPhantomSample("button_boit", loop: false);
			pSample_coinin = GetPhantomSample("coinin", loop: false);
			pSample_credit = GetPhantomSample("credit", loop: true);
			pSample_credit_end = GetPhantomSample("credit_end", loop: false);
			pSample_credit_rack_2500_ms = GetPhantomSample("credit_rack_2500_ms", loop: true);
			pSample_D7_LastReelStop_02 = GetPhantomSample("D7_LastReelStop_02", loop: false);
			pSample_DJBW_Intro = GetPhantomSample("DJBW_Intro", loop: true);
			pSample_EH_Nudge_01 = GetPhantomSample("EH_Nudge_01", loop: false);
			pSample_FireAnticipation01 = GetPhantomSample("FireAnticipation01", loop: true);
			pSample_FireAnticipation02 = GetPhantomSample("FireAnticipation02", loop: true);
			pSample_FireAnticipationSpin = GetPhantomSample("FireAnticipationSpin", loop: true);
			pSample_GTW_Spin = GetPhantomSample("GTW_Spin", loop: true);
			pSample_hybridmaxcoin = GetPhantomSample("hybridmaxcoin", loop: true);
			pSample_jackpot_celebration = GetPhantomSample("jackpot_celebration", loop: true);
			pSample_progWinRack = GetPhantomSample("progWinRack", loop: true);
			pSample_reelspin1 = GetPhantomSample("reelspin1", loop: true);
			pSample_reelspin2 = GetPhantomSample("reelspin2", loop: true);
			pSample_reelspin3 = GetPhantomSample("reelspin3", loop: true);
			pSample_reelspin4 = GetPhantomSample("reelspin4", loop: true);
			pSample_ReelStop2 = GetPhantomSample("ReelStop2", loop: false);
			pSample_select = GetPhantomSample("select", loop: false);
			pSample_start = GetPhantomSample("start", loop: false);

            // Collected so the spin loops can be reached by index instead of by four separate
            // fields.
            pSamples_ReelSpin = new PhantomSample[4];
            pSamples_ReelSpin[0] = pSample_reelspin1;
            pSamples_ReelSpin[1] = pSample_reelspin2;
            pSamples_ReelSpin[2] = pSample_reelspin3;
            pSamples_ReelSpin[3] = pSample_reelspin4;

        
            /// LOAD COORDINATES AND MATHS FOR GAME  ///            

            // Load the game coordinates
            pSlot_Coords = GetCoordLoader("BlackAndWhiteDoubleJackpotHD_UNITY");
                        
            // Load the paylines
            pMaths = GetMathLoader();
            // Coordinates, math and paylines load last, after all visual and sound assets.
            pcd_BWDJP = new PaylineConfigData(GetTextAssetData("BlackWhiteDoubleJackpotPaylineConfig"));
        }
    }
}
