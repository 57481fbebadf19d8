/*
 * Looks up, by name from the asset bundle, the assets that one slot game draws or plays, and keeps
 * them in public fields. These are symbol tile maps for the main and free games, a tally font,
 * particle systems, animated compositions, sound samples, and the math and coordinate loaders. The
 * constructor only forwards the bundle and stage size to AssetMap. InitializeAssets then fills
 * each field through the base class getters, and callers read the fields or index the grouped
 * arrays directly. Each grouped array is built right after the fields it lists are assigned,
 * because an array initializer copies the references those fields hold at that moment. Warning
 * CS0109, which reports an unneeded new modifier, is turned off for the file.
 */
#pragma warning disable 0109

using UnityEngine;
using RENNOTIA.Foundation.Slot.Diagnostics;
using RENNOTIA.Foundation.Slot.Game.Animation;
using RENNOTIA.Foundation.Slot.Game.Config;
using RENNOTIA.Foundation.Slot.Game.Layers;
using RENNOTIA.Foundation.Slot.Phantom;
using RENNOTIA.Foundation.Slot.Session;
using RENNOTIA.Foundation.Slot.Sound;
using RENNOTIA.Foundation.Slot.TrackWise;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ColossalVikings
{
	/// <summary>
	/// Under IL2CPP these three options remove array bounds, null and divide-by-zero checks from
	/// this class's generated code. An index past the end of the fixed 58-slot arrays, or a null
	/// reference, is therefore not reported as a managed exception here, so the name lists, array
	/// sizes and loop bounds must be kept matched by hand.
	/// </summary>
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ColossalVikingsAssetMap : AssetMap
	{
		// AnimatingTileMaps
		public AnimatingTileMap[]			pAnimTilemaps_Main;
		/// <summary>
		/// Both animating arrays, this one and pAnimTilemaps_Main above, stay null until
		/// InitializeAssets creates 58 AnimatingTileMap wrappers. Slot i of each wraps slot i of
		/// the matching static array below, so the position of a name in its list decides what that
		/// slot shows.
		/// </summary>
		public AnimatingTileMap[]			pAnimTilemaps_Free;
		
		/// <summary>
		/// Both static symbol arrays get 58 empty slots from field initializers. In C# these run
		/// before the base constructor, so the arrays already exist whenever InitializeAssets runs.
		/// The only link between a tile map and its index is the order of the name lists.
		/// </summary>
		public PhantomTileMap[]			pTilemaps_MainStaticSymbols = new PhantomTileMap[58] ;
		public PhantomTileMap[]			pTilemaps_FreeStaticSymbols = new PhantomTileMap[58] ;
		
		/// <summary>
		/// Set through an as cast, so it becomes null rather than throwing if the object the getter
		/// returns is not a PhantomFont.
		/// </summary>
		public PhantomFont				pFont_TallyFont;
		
		// ParticleSystems
		public PhantomParticleSystem		pPart_BG_BKG_Amb_SnowFall;
		public PhantomParticleSystem		pPart_BG_SymA_4T_Pay_Snow;
		public PhantomParticleSystem		pPart_BG_SymA_8T_Pay_Snow;
		public PhantomParticleSystem		pPart_BG_SymA_8T_Pay_Torch;
		public PhantomParticleSystem		pPart_BG_SymBONUS_4T_Antic;
		public PhantomParticleSystem		pPart_BG_SymBONUS_8T_Antic;
		public PhantomParticleSystem		pPart_BG_SymB_4T_Pay_Snow;
		public PhantomParticleSystem		pPart_BG_SymB_8T_Pay_Snow;
		public PhantomParticleSystem		pPart_BG_SymWILD_Stalk_4T_Land;
		public PhantomParticleSystem		pPart_BG_SymWILD_Stalk_8T_Land;
		public PhantomParticleSystem		pPart_F1_SymWILD_Transfer_FireBall;
		public PhantomParticleSystem		pPart_F2_NudgeDown_SpearFlare_Reel1;
		public PhantomParticleSystem		pPart_F2_NudgeDown_SpearFlare_Reel2;
		public PhantomParticleSystem		pPart_F2_NudgeDown_SpearFlare_Reel3;
		public PhantomParticleSystem		pPart_F2_NudgeDown_SpearFlare_Reel4;
		public PhantomParticleSystem		pPart_F2_NudgeDown_SpearFlare_Reel5;
		/// <summary>
		/// Filled in reel order, so index 0 holds the Reel1 flare and index 4 the Reel5 flare; the
		/// index is the reel number minus one.
		/// </summary>
		public PhantomParticleSystem[] 	pParts_NudgeDown;
		
		public PhantomParticleSystem		pPart_F2_NudgeUp_SpearFlare_Reel1;
		public PhantomParticleSystem		pPart_F2_NudgeUp_SpearFlare_Reel2;
		public PhantomParticleSystem		pPart_F2_NudgeUp_SpearFlare_Reel3;
		public PhantomParticleSystem		pPart_F2_NudgeUp_SpearFlare_Reel4;
		public PhantomParticleSystem		pPart_F2_NudgeUp_SpearFlare_Reel5;
		/// <summary>
		/// Same five-slot reel order as pParts_NudgeDown, using the NudgeUp flares.
		/// </summary>
		public PhantomParticleSystem[] 	pParts_NudgeUp;
		public PhantomParticleSystem		pPart_FG_BKG_Amb_Blizzard;
		public PhantomParticleSystem		pPart_FG_Intro_ENTER_SnowGust;
		public PhantomParticleSystem		pPart_FG_Intro_EXIT_SnowGust;
		public PhantomParticleSystem		pPart_FG_Outro_ENTER_FireBlast;
		public PhantomParticleSystem		pPart_FG_Outro_EXIT_SnowGust;
		
		// AnimatingAECompositions
		public AnimatingAEComposition		ae_BG_BkgCuts_AECompData;
		public AnimatingAEComposition		ae_BG_InfoText1_AECompData;
		public AnimatingAEComposition		ae_BG_InfoText2_AECompData;
		public AnimatingAEComposition		ae_BG_InfoText3_AECompData;
		public AnimatingAEComposition		ae_BG_InfoText4_AECompData;
		public AnimatingAEComposition		ae_BG_ReelFrame_AECompData;
		public AnimatingAEComposition		ae_BG_SymA_4T_Pay_AECompData;
		public AnimatingAEComposition		ae_BG_SymA_8T_Pay_AECompData;
		public AnimatingAEComposition		ae_BG_SymBONUS_2T_Sm_Land_AECompData;
		public AnimatingAEComposition		ae_BG_SymBONUS_2T_Sm_Trig_AECompData;
		public AnimatingAEComposition		ae_BG_SymBONUS_Land_AECompData;
		public AnimatingAEComposition		ae_BG_SymBONUS_Trig_AECompData;
		public AnimatingAEComposition		ae_BG_SymB_4T_Pay_AECompData;
		public AnimatingAEComposition		ae_BG_SymB_8T_Pay_AECompData;
		public AnimatingAEComposition		ae_BG_SymWILD_Pay_AECompData;
		public AnimatingAEComposition		ae_BG_SymWILD_Sm_Pay_AECompData;
		public AnimatingAEComposition		ae_BG_WildTransfer_Bottom_AECompData;
		public AnimatingAEComposition		ae_BG_WildTransfer_Mid_AECompData;
		public AnimatingAEComposition		ae_BG_WildTransfer_Top_AECompData;
		/// <summary>
		/// Holds thirteen references to only three compositions, so several slots point at the same
		/// object and starting one of them affects every slot that shares it.
		/// </summary>
		public AnimatingAEComposition[]	ae_BG_AllWildTransfers;
		public AnimatingAEComposition		ae_FG_WildTransfer_Bottom_AECompData;
		public AnimatingAEComposition		ae_FG_WildTransfer_Mid_AECompData;
		public AnimatingAEComposition		ae_FG_WildTransfer_Top_AECompData;
		/// <summary>
		/// Free-game counterpart of ae_BG_AllWildTransfers, with the same thirteen-slot Top, Mid
		/// and Bottom layout.
		/// </summary>
		public AnimatingAEComposition[]	ae_FG_AllWildTransfers;
		public AnimatingAEComposition		ae_F2_NudgeDown_Spear_Reel1_AECompData;
		public AnimatingAEComposition		ae_F2_NudgeDown_Spear_Reel2_AECompData;
		public AnimatingAEComposition		ae_F2_NudgeDown_Spear_Reel3_AECompData;
		public AnimatingAEComposition		ae_F2_NudgeDown_Spear_Reel4_AECompData;
		public AnimatingAEComposition		ae_F2_NudgeDown_Spear_Reel5_AECompData;
		/// <summary>
		/// Spear compositions in reel order, index 0 for Reel1 through index 4 for Reel5, matching
		/// pParts_NudgeDown index for index.
		/// </summary>
		public AnimatingAEComposition[]	ae_NudgeDown;	
		public AnimatingAEComposition		ae_F2_NudgeUp_Spear_Reel1_AECompData;
		public AnimatingAEComposition		ae_F2_NudgeUp_Spear_Reel2_AECompData;
		public AnimatingAEComposition		ae_F2_NudgeUp_Spear_Reel3_AECompData;
		public AnimatingAEComposition		ae_F2_NudgeUp_Spear_Reel4_AECompData;
		public AnimatingAEComposition		ae_F2_NudgeUp_Spear_Reel5_AECompData;	
		/// <summary>
		/// Same reel order as ae_NudgeDown and pParts_NudgeUp, so one index picks the spear and
		/// flare for the same reel.
		/// </summary>
		public AnimatingAEComposition[] 	ae_NudgeUp;	
		public AnimatingAEComposition		ae_FG_Intro_12FS5X_ENTER_AECompData;
		public AnimatingAEComposition		ae_FG_Intro_12FS5X_EXIT_AECompData;
		public AnimatingAEComposition		ae_FG_Intro_20FS20X_ENTER_AECompData;
		public AnimatingAEComposition		ae_FG_Intro_20FS20X_EXIT_AECompData;
		public AnimatingAEComposition		ae_FG_Intro_8FS2X_ENTER_AECompData;
		public AnimatingAEComposition		ae_FG_Intro_8FS2X_EXIT_AECompData;
		/// <summary>
		/// Seven slots that line up with ae_FG_IntroEnds and ae_Retrigs. Indices 0 to 3 hold the
		/// 8FS2X variant, 4 holds the 12FS5X variant, and 5 and 6 hold the 20FS20X variant.
		/// </summary>
		public AnimatingAEComposition[] 	ae_FG_Intros;
		/// <summary>
		/// EXIT compositions at the same indices as the ENTER ones in ae_FG_Intros, so one index
		/// selects a matching enter and exit pair.
		/// </summary>
		public AnimatingAEComposition[] 	ae_FG_IntroEnds;
		public AnimatingAEComposition		ae_FG_Outro_ENTER_AECompData;
		public AnimatingAEComposition		ae_FG_Outro_EXIT_AECompData;
		public AnimatingAEComposition		ae_FG_Retrig_12FS5X_AECompData;
		public AnimatingAEComposition		ae_FG_Retrig_20FS20X_AECompData;
		public AnimatingAEComposition		ae_FG_Retrig_8FS2X_AECompData;
		/// <summary>
		/// Retrigger compositions in the same seven-slot layout as ae_FG_Intros.
		/// </summary>
		public AnimatingAEComposition[] 	ae_Retrigs;
		public AnimatingAEComposition		ae_FG_SymBONUS_2T_Sm_Land_AECompData;
		public AnimatingAEComposition		ae_FG_SymBONUS_2T_Sm_Trig_AECompData;
		public AnimatingAEComposition		ae_FG_SymBONUS_Land_AECompData;
		public AnimatingAEComposition		ae_FG_SymBONUS_Trig_AECompData;
		public AnimatingAEComposition		ae_FG_SymWILD_Pay_AECompData;
		public AnimatingAEComposition		ae_FG_SymWILD_Sm_Pay_AECompData;
		public AnimatingAEComposition		ae_Help1_AECompData;
		public AnimatingAEComposition		ae_Help2_AECompData;
		public AnimatingAEComposition		ae_Help3_AECompData;
		public AnimatingAEComposition		ae_IntroMovie_AECompData;
		/// <summary>
		/// Help1 to Help3 at indices 0 to 2; ae_IntroMovie_AECompData is kept outside this array.
		/// </summary>
		public AnimatingAEComposition[] 	ae_Paycharts;
		
		// Loaders
		public MathLoader				mathLoader_ColossalVikings;
		/// <summary>
		/// Loaded from the fixed name Vikings_GameCoords, whereas the math loader above is obtained
		/// through GetMathLoader with no name.
		/// </summary>
		public CoordLoader				coords_ColossalVikings;
		
		// Samples
		public PhantomSample 			pSample_VKAnticipation;
		public PhantomSample 			pSample_VKBonus;
		public PhantomSample 			pSample_VKBonusCounterLoop;
		public PhantomSample 			pSample_VKBonusCounterStinger;
		public PhantomSample 			pSample_VKBonusIntro;
		public PhantomSample 			pSample_VKBonusLoop;
		public PhantomSample 			pSample_VKBonusOutro;
		public PhantomSample 			pSample_VKBonusOutroAmbienceLoop;
		public PhantomSample 			pSample_VKBonusTrig1;
		public PhantomSample 			pSample_VKBonusTrig2;
		public PhantomSample 			pSample_VKBonusTrig3;
		public PhantomSample 			pSample_VKBonusTrig4;
		public PhantomSample 			pSample_VKBonusTrig5;
		public PhantomSample 			pSample_VKBonusTrig6;
		public PhantomSample 			pSample_VKFreespinsBonusTrig1;
		public PhantomSample 			pSample_VKFreespinsBonusTrig2;
		public PhantomSample 			pSample_VKFreespinsBonusTrig3;
		public PhantomSample 			pSample_VKFreespinsBonusTrig4;
		public PhantomSample 			pSample_VKFreespinsBonusTrig5;
		public PhantomSample 			pSample_VKFreespinsBonusTrig6;
		public PhantomSample 			pSample_VKIntro;
		public PhantomSample 			pSample_VKLargeJackLoop;
		public PhantomSample 			pSample_VKLargeJackStinger;
		public PhantomSample 			pSample_VKMicroPay;
		public PhantomSample 			pSample_VKNudge;
		public PhantomSample 			pSample_VKPaysCounterLoop1;
		public PhantomSample 			pSample_VKPaysCounterLoop2;
		public PhantomSample 			pSample_VKPaysCounterLoop3;
		public PhantomSample 			pSample_VKPaysCounterLoopStinger;
		public PhantomSample 			pSample_VKRetrigger;
		public PhantomSample 			pSample_VKSmallJackLoop ;
		public PhantomSample 			pSample_VKSmallJackStinger;
		public PhantomSample 			pSample_VKSmallPay1;
		public PhantomSample 			pSample_VKSmallPay2;
		public PhantomSample 			pSample_VKSmallPay3;
		public PhantomSample 			pSample_VKStoryboardAmbient;
		public PhantomSample 			pSample_VKStoryboardLoop;
		public PhantomSample 			pSample_VKSymbolBear;
		public PhantomSample 			pSample_VKSymbolViking;
		public PhantomSample 			pSample_VKSymbolWild;
		public PhantomSample 			pSample_VKTransfer;
		public PhantomSample 			pSample_VKTransitionWind;
		/// <summary>
		/// These four arrays are built only at the end of InitializeAssets, after every sample
		/// field they list has been loaded.
		/// </summary>
		public PhantomSample[] 			pSamples_BonusLandings;
		public PhantomSample[] 			pSamples_FSBonusLandings;
		public PhantomSample[] 			pSamples_CounterLoops;
		public PhantomSample[] 			pSamples_SmallPays;

		/// <summary>
		/// Passes the bundle, the stage size and a true flag to AssetMap and does nothing else.
		/// Apart from the two 58-slot static arrays, every field stays null until InitializeAssets
		/// runs, and this class never calls InitializeAssets itself.
		/// </summary>
		public ColossalVikingsAssetMap(
			PhantomAssetBundle pBundle,
			int stageWidth,
			int stageHeight
		) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Loads assets in six stages: loaders, tile maps, font, particle systems, compositions and
		/// samples. The result of each getter is stored as returned, with no null check, so a
		/// missing asset name leaves whatever the getter gives back in the field and in any array
		/// built from it.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Loaders
			mathLoader_ColossalVikings = GetMathLoader();
			coords_ColossalVikings = GetCoordLoader("Vikings_GameCoords");
			
			// AnimatingTileMaps
			string[] tileMapNamesMain = new string[] {
				"BG_SymWILD", "BG_SymA_1", "BG_SymA_2", "BG_SymA_3", "BG_SymA_4", "BG_SymB_1",
				"BG_SymB_2", "BG_SymB_3", "BG_SymB_4", "BG_SymC", "BG_SymD", "BG_SymE",
				"BG_SymF", "BG_SymG", "BG_SymH", "BG_SymI", "BG_SymJ", "BG_SymBONUS_2",
				"BG_SymBONUS_1", "BG_SymWILD", "BG_SymWILD", "BG_SymWILD", "BG_SymWILD",
				"BG_SymWILD_Sm", "BG_SymA_Sm_1", "BG_SymA_Sm_2", "BG_SymA_Sm_3",
				"BG_SymA_Sm_4", "BG_SymA_Sm_5", "BG_SymA_Sm_6", "BG_SymA_Sm_7",
				"BG_SymA_Sm_8", "BG_SymB_Sm_1", "BG_SymB_Sm_2", "BG_SymB_Sm_3",
				"BG_SymB_Sm_4", "BG_SymB_Sm_5", "BG_SymB_Sm_6", "BG_SymB_Sm_7",
				"BG_SymB_Sm_8", "BG_SymC_Sm", "BG_SymD_Sm", "BG_SymE_Sm", "BG_SymF_Sm",
				"BG_SymG_Sm", "BG_SymH_Sm", "BG_SymI_Sm", "BG_SymJ_Sm",
				"BG_SymBONUS_2T_Sm_2", "BG_SymBONUS_2T_Sm_1", "BG_SymWILD_Sm",
				"BG_SymWILD_Sm", "BG_SymWILD_Sm", "BG_SymWILD_Sm", "BG_SymWILD_Sm",
				"BG_SymWILD_Sm", "BG_SymWILD_Sm", "BG_SymWILD_Sm"
			};
			// Fills slots 0 to 57 in list order. Slot 0 and slots 19 to 22 are BG_SymWILD, 1 to 8
			// are the A and B variants, 9 to 16 are C to J, and 17 and 18 are the two bonus tiles.
			// Slot 23 and slots 50 to 57 are BG_SymWILD_Sm, 24 to 39 are the small A and B
			// variants, 40 to 47 are small C to J, and 48 and 49 are the small bonus tiles. For
			// example, slot 29 is BG_SymA_Sm_6.
			for (int i=0;i<tileMapNamesMain.Length;i++) {
				pTilemaps_MainStaticSymbols[i] = GetPhantomTileMap(tileMapNamesMain[i]);
			}
			
			// Uses a literal 58 rather than the list length. This matches both the field
			// allocation and the 58 names in the list, so all three must change together.
			pAnimTilemaps_Main = new AnimatingTileMap[58];
			for (int i=0;i<58;i++) {
				// Every slot gets its own wrapper, even where names repeat, such as the five
				// BG_SymWILD slots.
				pAnimTilemaps_Main[i] = new AnimatingTileMap(pTilemaps_MainStaticSymbols[i], null);
			}  
			
			// Uses the same slot layout as the main list. Slots 1 to 8, 24 to 39 and 50 to 57
			// reuse BG_ tile maps, while slot 0 and slots 9 to 22 and 40 to 49 use FG_ names. Slot
			// 23 uses the name FG_SymWILD 2.
			string[] tileMapNamesFree = new string[] {
				"FG_SymWILD", "BG_SymA_1", "BG_SymA_2", "BG_SymA_3", "BG_SymA_4", "BG_SymB_1",
				"BG_SymB_2", "BG_SymB_3", "BG_SymB_4", "FG_SymC", "FG_SymD", "FG_SymE",
				"FG_SymF", "FG_SymG", "FG_SymH", "FG_SymI", "FG_SymJ", "FG_SymBONUS_2",
				"FG_SymBONUS_1", "FG_SymWILD", "FG_SymWILD", "FG_SymWILD", "FG_SymWILD",
				"FG_SymWILD 2", "BG_SymA_Sm_1", "BG_SymA_Sm_2", "BG_SymA_Sm_3",
				"BG_SymA_Sm_4", "BG_SymA_Sm_5", "BG_SymA_Sm_6", "BG_SymA_Sm_7",
				"BG_SymA_Sm_8", "BG_SymB_Sm_1", "BG_SymB_Sm_2", "BG_SymB_Sm_3",
				"BG_SymB_Sm_4", "BG_SymB_Sm_5", "BG_SymB_Sm_6", "BG_SymB_Sm_7",
				"BG_SymB_Sm_8", "FG_SymC_Sm", "FG_SymD_Sm", "FG_SymE_Sm", "FG_SymF_Sm",
				"FG_SymG_Sm", "FG_SymH_Sm", "FG_SymI_Sm", "FG_SymJ_Sm",
				"FG_SymBONUS_2T_Sm_2", "FG_SymBONUS_2T_Sm_1", "BG_SymWILD_Sm",
				"BG_SymWILD_Sm", "BG_SymWILD_Sm", "BG_SymWILD_Sm", "BG_SymWILD_Sm",
				"BG_SymWILD_Sm", "BG_SymWILD_Sm", "BG_SymWILD_Sm"
			};
			// The loop bound is the list length, so the list must not grow past the 58 slots
			// allocated for pTilemaps_FreeStaticSymbols.
			for (int i=0;i<tileMapNamesFree.Length;i++) {
				pTilemaps_FreeStaticSymbols[i] = GetPhantomTileMap(tileMapNamesFree[i]);
			}
			
			// Allocated here rather than at the field, then filled index for index from
			// pTilemaps_FreeStaticSymbols, as on the main side.
			pAnimTilemaps_Free = new AnimatingTileMap[58];
			
			for (int i=0;i<58;i++) {
				pAnimTilemaps_Free[i] = new AnimatingTileMap(pTilemaps_FreeStaticSymbols[i], null);
			}
			
			//Font
			pFont_TallyFont = GetPhantomFont("VikingsHDGameFontsFINAL1","FG_TallyFont_") as PhantomFont;
			
			// ParticleSystems
			pPart_BG_BKG_Amb_SnowFall = GetParticleSystem("BG_BKG_Amb_SnowFall");
			pPart_BG_SymA_4T_Pay_Snow = GetParticleSystem("BG_SymA_4T_Pay_Snow");	
			pPart_BG_SymA_8T_Pay_Snow = GetParticleSystem("BG_SymA_8T_Pay_Snow");
			pPart_BG_SymA_8T_Pay_Torch = GetParticleSystem("BG_SymA_8T_Pay_Torch");
			pPart_BG_SymBONUS_4T_Antic = GetParticleSystem("BG_SymBONUS_4T_Antic");
			pPart_BG_SymBONUS_8T_Antic = GetParticleSystem("BG_SymBONUS_8T_Antic");
			pPart_BG_SymB_4T_Pay_Snow = GetParticleSystem("BG_SymB_4T_Pay_Snow");
			pPart_BG_SymB_8T_Pay_Snow = GetParticleSystem("BG_SymB_8T_Pay_Snow");
			pPart_BG_SymWILD_Stalk_4T_Land = GetParticleSystem("BG_SymWILD_Stalk_4T_Land");
			pPart_BG_SymWILD_Stalk_8T_Land = GetParticleSystem("BG_SymWILD_Stalk_8T_Land");
			pPart_F1_SymWILD_Transfer_FireBall = GetParticleSystem("F1_SymWILD_Transfer_FireBall");
			pPart_F2_NudgeDown_SpearFlare_Reel1 = GetParticleSystem("F2_NudgeDown_SpearFlare_Reel1");
			pPart_F2_NudgeDown_SpearFlare_Reel2 = GetParticleSystem("F2_NudgeDown_SpearFlare_Reel2");
			pPart_F2_NudgeDown_SpearFlare_Reel3 = GetParticleSystem("F2_NudgeDown_SpearFlare_Reel3");
			pPart_F2_NudgeDown_SpearFlare_Reel4 = GetParticleSystem("F2_NudgeDown_SpearFlare_Reel4");
			pPart_F2_NudgeDown_SpearFlare_Reel5 = GetParticleSystem("F2_NudgeDown_SpearFlare_Reel5");
			// Built only after all five NudgeDown lookups, because the initializer copies the
			// current field values. Moved above those lookups, it would capture five nulls, and
			// later reassigning a field would not update this array.
			pParts_NudgeDown = new PhantomParticleSystem[]{
				pPart_F2_NudgeDown_SpearFlare_Reel1,
				pPart_F2_NudgeDown_SpearFlare_Reel2,
				pPart_F2_NudgeDown_SpearFlare_Reel3,
				pPart_F2_NudgeDown_SpearFlare_Reel4,
				pPart_F2_NudgeDown_SpearFlare_Reel5
			};
		
			pPart_F2_NudgeUp_SpearFlare_Reel1 = GetParticleSystem("F2_NudgeUp_SpearFlare_Reel1");
			pPart_F2_NudgeUp_SpearFlare_Reel2 = GetParticleSystem("F2_NudgeUp_SpearFlare_Reel2");
			pPart_F2_NudgeUp_SpearFlare_Reel3 = GetParticleSystem("F2_NudgeUp_SpearFlare_Reel3");
			pPart_F2_NudgeUp_SpearFlare_Reel4 = GetParticleSystem("F2_NudgeUp_SpearFlare_Reel4");
			pPart_F2_NudgeUp_SpearFlare_Reel5 = GetParticleSystem("F2_NudgeUp_SpearFlare_Reel5");
			// Same ordering rule as pParts_NudgeDown, with Reel1 at index 0 and Reel5 at index 4.
			pParts_NudgeUp = new PhantomParticleSystem[]{
				pPart_F2_NudgeUp_SpearFlare_Reel1,
				pPart_F2_NudgeUp_SpearFlare_Reel2,
				pPart_F2_NudgeUp_SpearFlare_Reel3,
				pPart_F2_NudgeUp_SpearFlare_Reel4,
				pPart_F2_NudgeUp_SpearFlare_Reel5
			};
			
			pPart_FG_BKG_Amb_Blizzard = GetParticleSystem("FG_BKG_Amb_Blizzard");
			pPart_FG_Intro_ENTER_SnowGust = GetParticleSystem("FG_Intro_ENTER_SnowGust");
			pPart_FG_Intro_EXIT_SnowGust = GetParticleSystem("FG_Intro_ENTER_SnowGust");
			pPart_FG_Outro_ENTER_FireBlast = GetParticleSystem("FG_Outro_ENTER_FireBlast");
			pPart_FG_Outro_EXIT_SnowGust = GetParticleSystem("FG_Intro_ENTER_SnowGust");
		
			// AnimatingAECompositions
			ae_BG_BkgCuts_AECompData = GetAeComposition("BG_BkgCuts_AECompData");
			ae_BG_InfoText1_AECompData = GetAeComposition("BG_InfoText1_AECompData");
			ae_BG_InfoText2_AECompData = GetAeComposition("BG_InfoText2_AECompData");
			ae_BG_InfoText3_AECompData = GetAeComposition("BG_InfoText3_AECompData");
			ae_BG_InfoText4_AECompData = GetAeComposition("BG_InfoText4_AECompData");
			ae_BG_ReelFrame_AECompData = GetAeComposition("BG_ReelFrame_AECompData");
			ae_BG_SymA_4T_Pay_AECompData = GetAeComposition("BG_SymA_4T_Pay_AECompData");
			ae_BG_SymA_8T_Pay_AECompData = GetAeComposition("BG_SymA_8T_Pay_AECompData");
			ae_BG_SymBONUS_2T_Sm_Land_AECompData = GetAeComposition("BG_SymBONUS_2T_Sm_Land_AECompData");
			ae_BG_SymBONUS_2T_Sm_Trig_AECompData = GetAeComposition("BG_SymBONUS_2T_Sm_Trig_AECompData");
			ae_BG_SymBONUS_Land_AECompData = GetAeComposition("BG_SymBONUS_Land_AECompData");
			ae_BG_SymBONUS_Trig_AECompData = GetAeComposition("BG_SymBONUS_Trig_AECompData");
			ae_BG_SymB_4T_Pay_AECompData = GetAeComposition("BG_SymB_4T_Pay_AECompData");
			ae_BG_SymB_8T_Pay_AECompData = GetAeComposition("BG_SymB_8T_Pay_AECompData");
			ae_BG_SymWILD_Pay_AECompData = GetAeComposition("BG_SymWILD_Pay_AECompData");
			ae_BG_SymWILD_Sm_Pay_AECompData = GetAeComposition("BG_SymWILD_Sm_Pay_AECompData");
			ae_BG_WildTransfer_Bottom_AECompData = GetAeComposition("BG_WildTransfer_Bottom_AECompData");
			ae_BG_WildTransfer_Mid_AECompData = GetAeComposition("BG_WildTransfer_Mid_AECompData");
			ae_BG_WildTransfer_Top_AECompData = GetAeComposition("BG_WildTransfer_Top_AECompData");
			// Top is listed twice, Mid ten times and Bottom once. Index 0 or 1 gives Top, 2
			// through 11 give Mid, and 12 gives Bottom; for example, index 5 gives Mid.
			ae_BG_AllWildTransfers = new AnimatingAEComposition[]{
				ae_BG_WildTransfer_Top_AECompData,
				ae_BG_WildTransfer_Top_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Mid_AECompData,
				ae_BG_WildTransfer_Bottom_AECompData
			} ;
			
			ae_FG_WildTransfer_Bottom_AECompData = GetAeComposition("FG_WildTransfer_Bottom_AECompData");
			ae_FG_WildTransfer_Mid_AECompData = GetAeComposition("FG_WildTransfer_Mid_AECompData");
			ae_FG_WildTransfer_Top_AECompData = GetAeComposition("FG_WildTransfer_Top_AECompData");
			// Same thirteen-entry Top, Mid and Bottom pattern as the BG array, built from the
			// three FG compositions just loaded.
			ae_FG_AllWildTransfers = new AnimatingAEComposition[]{
					ae_FG_WildTransfer_Top_AECompData,
					ae_FG_WildTransfer_Top_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Mid_AECompData,
					ae_FG_WildTransfer_Bottom_AECompData
			} ;
			
			ae_F2_NudgeDown_Spear_Reel1_AECompData = GetAeComposition("F2_NudgeDown_Spear_Reel1_AECompData");
			ae_F2_NudgeDown_Spear_Reel2_AECompData = GetAeComposition("F2_NudgeDown_Spear_Reel2_AECompData");
			ae_F2_NudgeDown_Spear_Reel3_AECompData = GetAeComposition("F2_NudgeDown_Spear_Reel3_AECompData");
			ae_F2_NudgeDown_Spear_Reel4_AECompData = GetAeComposition("F2_NudgeDown_Spear_Reel4_AECompData");
			ae_F2_NudgeDown_Spear_Reel5_AECompData = GetAeComposition("F2_NudgeDown_Spear_Reel5_AECompData");
			// Reel1 to Reel5 at indices 0 to 4, created after its five fields for the same reason
			// as the particle arrays.
			ae_NudgeDown = new AnimatingAEComposition[]{
				ae_F2_NudgeDown_Spear_Reel1_AECompData,
				ae_F2_NudgeDown_Spear_Reel2_AECompData,
				ae_F2_NudgeDown_Spear_Reel3_AECompData,
				ae_F2_NudgeDown_Spear_Reel4_AECompData,
				ae_F2_NudgeDown_Spear_Reel5_AECompData
			};
			
			ae_F2_NudgeUp_Spear_Reel1_AECompData = GetAeComposition("F2_NudgeUp_Spear_Reel1_AECompData");
			ae_F2_NudgeUp_Spear_Reel2_AECompData = GetAeComposition("F2_NudgeUp_Spear_Reel2_AECompData");
			ae_F2_NudgeUp_Spear_Reel3_AECompData = GetAeComposition("F2_NudgeUp_Spear_Reel3_AECompData");
			ae_F2_NudgeUp_Spear_Reel4_AECompData = GetAeComposition("F2_NudgeUp_Spear_Reel4_AECompData");
			ae_F2_NudgeUp_Spear_Reel5_AECompData = GetAeComposition("F2_NudgeUp_Spear_Reel5_AECompData");
			// Reel order matches ae_NudgeDown, so index n refers to the same reel in both arrays.
			ae_NudgeUp = new AnimatingAEComposition[]{
				ae_F2_NudgeUp_Spear_Reel1_AECompData,
				ae_F2_NudgeUp_Spear_Reel2_AECompData,
				ae_F2_NudgeUp_Spear_Reel3_AECompData,
				ae_F2_NudgeUp_Spear_Reel4_AECompData,
				ae_F2_NudgeUp_Spear_Reel5_AECompData
			};
			
			ae_FG_Intro_12FS5X_ENTER_AECompData = GetAeComposition("FG_Intro_12FS5X_ENTER_AECompData");
			ae_FG_Intro_12FS5X_EXIT_AECompData = GetAeComposition("FG_Intro_12FS5X_EXIT_AECompData");
			ae_FG_Intro_20FS20X_ENTER_AECompData = GetAeComposition("FG_Intro_20FS20X_ENTER_AECompData");
			ae_FG_Intro_20FS20X_EXIT_AECompData = GetAeComposition("FG_Intro_20FS20X_EXIT_AECompData");
			ae_FG_Intro_8FS2X_ENTER_AECompData = GetAeComposition("FG_Intro_8FS2X_ENTER_AECompData");
			ae_FG_Intro_8FS2X_EXIT_AECompData = GetAeComposition("FG_Intro_8FS2X_EXIT_AECompData");

			// Several indices share one composition. For example, index 4 yields the 12FS5X intro,
			// and index 4 of ae_FG_IntroEnds and of ae_Retrigs yields its EXIT and retrigger
			// compositions. Any index from 0 to 3 yields the 8FS2X intro.
			ae_FG_Intros = new AnimatingAEComposition[]{
				ae_FG_Intro_8FS2X_ENTER_AECompData,
				ae_FG_Intro_8FS2X_ENTER_AECompData,
				ae_FG_Intro_8FS2X_ENTER_AECompData,
				ae_FG_Intro_8FS2X_ENTER_AECompData,
				ae_FG_Intro_12FS5X_ENTER_AECompData,
				ae_FG_Intro_20FS20X_ENTER_AECompData,
				ae_FG_Intro_20FS20X_ENTER_AECompData
			};
			
			// Must keep the same length and order as ae_FG_Intros so that an ENTER and an EXIT
			// taken at one index belong to the same variant.
			ae_FG_IntroEnds = new AnimatingAEComposition[]{
				ae_FG_Intro_8FS2X_EXIT_AECompData,
				ae_FG_Intro_8FS2X_EXIT_AECompData,
				ae_FG_Intro_8FS2X_EXIT_AECompData,
				ae_FG_Intro_8FS2X_EXIT_AECompData,
				ae_FG_Intro_12FS5X_EXIT_AECompData,
				ae_FG_Intro_20FS20X_EXIT_AECompData,
				ae_FG_Intro_20FS20X_EXIT_AECompData
			};
			
			ae_FG_Outro_ENTER_AECompData = GetAeComposition("FG_Outro_ENTER_AECompData");
			ae_FG_Outro_EXIT_AECompData = GetAeComposition("FG_Outro_EXIT_AECompData");
			ae_FG_Retrig_12FS5X_AECompData = GetAeComposition("FG_Retrig_12FS5X_AECompData");
			ae_FG_Retrig_20FS20X_AECompData = GetAeComposition("FG_Retrig_20FS20X_AECompData");
			ae_FG_Retrig_8FS2X_AECompData = GetAeComposition("FG_Retrig_8FS2X_AECompData");
			
			// Same seven-index mapping as ae_FG_Intros and ae_FG_IntroEnds: 8FS2X for 0 to 3,
			// 12FS5X for 4, and 20FS20X for 5 and 6.
			ae_Retrigs = new AnimatingAEComposition[]{
				ae_FG_Retrig_8FS2X_AECompData,
				ae_FG_Retrig_8FS2X_AECompData,
				ae_FG_Retrig_8FS2X_AECompData,
				ae_FG_Retrig_8FS2X_AECompData,
				ae_FG_Retrig_12FS5X_AECompData,
				ae_FG_Retrig_20FS20X_AECompData,
				ae_FG_Retrig_20FS20X_AECompData
			};
			
			ae_FG_SymBONUS_2T_Sm_Land_AECompData = GetAeComposition("FG_SymBONUS_2T_Sm_Land_AECompData");
			ae_FG_SymBONUS_2T_Sm_Trig_AECompData = GetAeComposition("FG_SymBONUS_2T_Sm_Trig_AECompData");
			ae_FG_SymBONUS_Land_AECompData = GetAeComposition("FG_SymBONUS_2T_Land_AECompData");
			ae_FG_SymBONUS_Trig_AECompData = GetAeComposition("FG_SymBONUS_2T_Trig_AECompData");
			ae_FG_SymWILD_Pay_AECompData = GetAeComposition("FG_SymWILD_Pay_AECompData");
			ae_FG_SymWILD_Sm_Pay_AECompData = GetAeComposition("FG_SymWILD_Sm_Pay_AECompData");
			
			ae_Help1_AECompData = GetAeComposition("Help1_AECompData");
			ae_Help2_AECompData = GetAeComposition("Help2_AECompData");
			ae_Help3_AECompData = GetAeComposition("Help3_AECompData");
			// Built after the three Help lookups, so it holds the loaded compositions in order
			// Help1, Help2, Help3.
			ae_Paycharts = new AnimatingAEComposition[]{
				ae_Help1_AECompData,
				ae_Help2_AECompData,
				ae_Help3_AECompData
			};
			ae_IntroMovie_AECompData = GetAeComposition("IntroMovie_AECompData");
			
			// Samples
			pSample_VKAnticipation = GetPhantomSample ("VKAnticipation", true);
			pSample_VKBonus = GetPhantomSample ("VKBonus", true);
			pSample_VKBonusCounterLoop = GetPhantomSample ("VKBonusCounterLoop", true);
			pSample_VKBonusCounterStinger = GetPhantomSample ("VKBonusCounterStinger", true);
			pSample_VKBonusIntro = GetPhantomSample ("VKBonusIntro", true);
			pSample_VKBonusLoop = GetPhantomSample ("VKBonusLoop", true);
			pSample_VKBonusOutro = GetPhantomSample ("VKBonusOutro", true);
			pSample_VKBonusOutroAmbienceLoop = GetPhantomSample ("VKBonusOutroAmbienceLoop", true);
			pSample_VKBonusTrig1 = GetPhantomSample ("VKBonusTrig1", true);
			pSample_VKBonusTrig2 = GetPhantomSample ("VKBonusTrig2", true);
			pSample_VKBonusTrig3 = GetPhantomSample ("VKBonusTrig3", true);
			pSample_VKBonusTrig4 = GetPhantomSample ("VKBonusTrig4", true);
			pSample_VKBonusTrig5 = GetPhantomSample ("VKBonusTrig5", true);
			pSample_VKBonusTrig6 = GetPhantomSample ("VKBonusTrig6", true);
			pSample_VKFreespinsBonusTrig1 = GetPhantomSample ("VKFreespinsBonusTrig1", true);
			pSample_VKFreespinsBonusTrig2 = GetPhantomSample ("VKFreespinsBonusTrig2", true);
			pSample_VKFreespinsBonusTrig3 = GetPhantomSample ("VKFreespinsBonusTrig3", true);
			pSample_VKFreespinsBonusTrig4 = GetPhantomSample ("VKFreespinsBonusTrig4", true);
			pSample_VKFreespinsBonusTrig5 = GetPhantomSample ("VKFreespinsBonusTrig5", true);
			pSample_VKFreespinsBonusTrig6 = GetPhantomSample ("VKFreespinsBonusTrig6", true);
			pSample_VKIntro = GetPhantomSample ("VKIntro", true);
			pSample_VKLargeJackLoop = GetPhantomSample ("VKLargeJackLoop", true);
			pSample_VKLargeJackStinger = GetPhantomSample ("VKLargeJackStinger", true);
			pSample_VKMicroPay = GetPhantomSample ("VKMicroPay", true);
			pSample_VKNudge = GetPhantomSample ("VKNudge", true);
			pSample_VKPaysCounterLoop1 = GetPhantomSample ("VKPaysCounterLoop1", true);
			pSample_VKPaysCounterLoop2 = GetPhantomSample ("VKPaysCounterLoop2", true);
			pSample_VKPaysCounterLoop3 = GetPhantomSample ("VKPaysCounterLoop3", true);
			pSample_VKPaysCounterLoopStinger = GetPhantomSample ("VKPaysCounterLoopStinger", true);
			pSample_VKRetrigger = GetPhantomSample ("VKRetrigger", true);
			pSample_VKSmallJackLoop = GetPhantomSample ("VKSmallJackLoop", true);
			pSample_VKSmallJackStinger  = GetPhantomSample ("VKSmallJackStinger", true);
			pSample_VKSmallPay1 = GetPhantomSample ("VKSmallPay1", true);
			pSample_VKSmallPay2 = GetPhantomSample ("VKSmallPay2", true);
			pSample_VKSmallPay3 = GetPhantomSample ("VKSmallPay3", true);
			pSample_VKStoryboardAmbient = GetPhantomSample ("VKStoryboardAmbient", true);
			pSample_VKStoryboardLoop = GetPhantomSample ("VKStoryboardLoop", true);
			pSample_VKSymbolBear = GetPhantomSample ("VKSymbolBear", true);
			pSample_VKSymbolViking = GetPhantomSample ("VKSymbolViking", true);
			pSample_VKSymbolWild = GetPhantomSample ("VKSymbolWild", true);
			pSample_VKTransfer = GetPhantomSample ("VKTransfer", true);
			pSample_VKTransitionWind = GetPhantomSample ("VKTransitionWind", true);
			
			// Three entries at indices 0 to 2, SmallPay1 through SmallPay3.
			pSamples_SmallPays = new PhantomSample[] {
				pSample_VKSmallPay1,
				pSample_VKSmallPay2,
				pSample_VKSmallPay3
			};

			// PaysCounterLoop1 to PaysCounterLoop3 at indices 0 to 2; the counter loop stinger is
			// loaded but left out of this array.
			pSamples_CounterLoops = new PhantomSample[] {
				pSample_VKPaysCounterLoop1,
				pSample_VKPaysCounterLoop2,
				pSample_VKPaysCounterLoop3
			};
				
			// Six entries, BonusTrig1 at index 0 through BonusTrig6 at index 5.
			pSamples_BonusLandings = new PhantomSample[] {
				pSample_VKBonusTrig1,
				pSample_VKBonusTrig2,
				pSample_VKBonusTrig3,
				pSample_VKBonusTrig4,
				pSample_VKBonusTrig5,
				pSample_VKBonusTrig6
			};
			
			// Free-spins counterpart of pSamples_BonusLandings, with the same six-slot order,
			// FreespinsBonusTrig1 at index 0 through FreespinsBonusTrig6 at index 5.
			pSamples_FSBonusLandings = new PhantomSample[] {
				pSample_VKFreespinsBonusTrig1,
				pSample_VKFreespinsBonusTrig2,
				pSample_VKFreespinsBonusTrig3,
				pSample_VKFreespinsBonusTrig4,
				pSample_VKFreespinsBonusTrig5,
				pSample_VKFreespinsBonusTrig6
			};
		}
	}
}
