/*
 * Holds the textures, tile maps, animators, fonts and sound samples for the Hot Hot Penny feature
 * as public fields. InitializeAssets runs the base loading and fetches textures by name. It then
 * builds an ordered list of frame names for each tile map, loads each tile map from its list,
 * wraps several of them in AnimatingTileMap objects, and finally loads fonts and samples. The tile
 * maps have to be loaded before the animators that wrap them are built.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.HotHotPenny
{
    public class HydraHotHotPennyAssetMap : AssetMap
	{
		

		// Textures
		public PhantomTexture	pTexture_HotBetReelFrame;
		public PhantomTexture	pTexture_HHPBackground;
		public PhantomTexture	pTexture_TallyBoard;
		public PhantomTexture	pTexture_TransIn_Spins;
		public PhantomTexture	pTexture_TransIn_PicksAwarded;
		public PhantomTexture	pTexture_TransIn_PlusPanel;

		public PhantomTexture	pTexture_MoreSpinsAwarded;
		public PhantomTexture	pTexture_HHPTopBanner;
		public PhantomTexture	pTexture_FSAwarded;
		public PhantomTexture	pTexture_BonusWon;


		public PhantomTileMap[] pTileMap_CollectedPenniesPrizes = new PhantomTileMap[3];
		/// <summary>
		/// Five separate animator objects, all built over the single pTileMap_RespinReelFire tile
		/// map.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_RespinReelFire	= new AnimatingTileMap[5];
			

		
		// TileMaps
		public PhantomTileMap	pTileMap_HotBetButtonFlame;
		/// <summary>
		/// Each tile map below is loaded from a list of frame names that InitializeAssets builds.
		/// </summary>
		public PhantomTileMap	pTileMap_HotBetReelFlame;
		public PhantomTileMap	pTileMap_HotBetTitle;
		public PhantomTileMap	pTileMap_PennyIdleLoopPick;
		public PhantomTileMap	pTileMap_PennyIdleLoopReels;
		public PhantomTileMap	pTileMap_PennyIdleLoopTally;
		public PhantomTileMap	pTileMap_PennyPickCircle;
		public PhantomTileMap	pTileMap_PennyPickReturn;
		public PhantomTileMap	pTileMap_PennyToTallyStart;
		public PhantomTileMap	pTileMap_PennyToTallyMiddle;
		public PhantomTileMap	pTileMap_PennyToTallyEnd;
		public PhantomTileMap	pTileMap_PickedCoin;
		public PhantomTileMap	pTileMap_PickedSpins;
		public PhantomTileMap	pTileMap_RespinReelFire;
		public PhantomTileMap	pTileMap_RespinTextAnim;
		public PhantomTileMap	pTileMap_TallyExplode;
		public PhantomTileMap	pTileMap_TallyFire;
		public PhantomTileMap	pTileMap_PickedPrizes;
		public PhantomTileMap	pTileMap_PennyOverlays;
		public PhantomTileMap	pTileMap_PennyOverlaysBG;
		public PhantomTileMap	pTileMap_Explode;


		// Animating Tilemaps
		public AnimatingTileMap pAnimTilemap_HotBetButtonFlame;
		/// <summary>
		/// Each animator wraps one of the tile maps above, so it is built only after that tile map
		/// has been loaded.
		/// </summary>
		public AnimatingTileMap pAnimTilemap_HotBetReelFlame;
		public AnimatingTileMap pAnimTilemap_HotBetTitle;
		public AnimatingTileMap pAnimTilemap_RespinText;
		public AnimatingTileMap pAnimTilemap_PennyIdleLoopReels;
		public AnimatingTileMap pAnimTilemap_PennyIdleLoopPick;
		public AnimatingTileMap pAnimTilemap_PennyIdleLoopTally;

        public AnimatingAEComposition pAECompData_HHModeActivate;


		// Fonts
		public PhantomFont	pFont_TallyBonusWonAndSpins;
		public PhantomFont	pFont_TallyPicks;

		// Samples
		public PhantomSample	pSample_en_US_end_02;
		public PhantomSample	pSample_en_US_instruct_01;
		public PhantomSample	pSample_en_US_instruct_03;
		public PhantomSample	pSample_en_US_instruct_04;
		public PhantomSample	pSample_en_US_instruct_05;
		public PhantomSample	pSample_en_US_instruct_06;
		public PhantomSample	pSample_en_US_outro_01;
		public PhantomSample	pSample_en_US_outro_02;
		public PhantomSample	pSample_en_US_penny_speech_02;
		public PhantomSample	pSample_hhp_bangupwinbig;
		public PhantomSample	pSample_hhp_bangupwinsmall;
		public PhantomSample	pSample_hhp_buildup;
		public PhantomSample	pSample_hhp_exploding_head;
		public PhantomSample	pSample_hhp_flyby;
		public PhantomSample	pSample_hhp_magic;
		public PhantomSample	pSample_hhp_magic_up;
		/// <summary>
		/// The null initializer is replaced once InitializeAssets loads "hhp_music_intro". Before
		/// that the field reads null.
		/// </summary>
		public PhantomSample	pSample_hhp_music_intro = null;
		public PhantomSample	pSample_hhp_penny_award;
		public PhantomSample	pSample_hhp_penny_award_2;
		public PhantomSample	pSample_hhp_placardhit;
		public PhantomSample	pSample_hhp_poof;
		public PhantomSample	pSample_hhp_respin_win;
		public PhantomSample	pSample_hhp_respin2;
		public PhantomSample	pSample_hhp_slam1;
		public PhantomSample	pSample_hhp_slam2;
		public PhantomSample	pSample_hhp_slam3;
		public PhantomSample	pSample_hhp_touch;
		public PhantomSample	pSample_hhp_transition = null;
		public PhantomSample	pSample_REEL_STOP_01;
		public PhantomSample	pSample_hhp_pickem_loop;
		public PhantomSample	pSample_hhp_pickem_outro;

		
		public HydraHotHotPennyAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Runs base.InitializeAssets first, then loads in dependency order: textures, name lists,
		/// tile maps from those lists, and then the animators that need those tile maps.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			// Textures
			pTexture_HotBetReelFrame			= GetPhantomTextureFromJSON("HotBetReelFrame");
			pTexture_HHPBackground				= GetPhantomTextureFromJSON("HHPBackground");
			pTexture_TallyBoard					= GetPhantomTextureFromJSON("TallyBoard");
			// From here the requested names drop the TransIn_ part of the field names, and
			// pTexture_FSAwarded below loads "FreeSpinsAwarded". The other textures load the name
			// their field carries.
			pTexture_TransIn_Spins				= GetPhantomTextureFromJSON("Spins");
			pTexture_TransIn_PicksAwarded		= GetPhantomTextureFromJSON("PicksAwarded");
			pTexture_TransIn_PlusPanel			= GetPhantomTextureFromJSON("PlusPanel");
			pTexture_MoreSpinsAwarded			= GetPhantomTextureFromJSON("MoreSpinsAwarded");
			pTexture_HHPTopBanner				= GetPhantomTextureFromJSON("HHPTopBanner");
			pTexture_FSAwarded					= GetPhantomTextureFromJSON("FreeSpinsAwarded");
			pTexture_BonusWon					= GetPhantomTextureFromJSON("BonusWon");


			// TileMaps
			string[] HotBetReelFlame_TileMapNames		= new string[8];
			string[] HotBetButtonFlame_TileMapNames		= new string[4];
			string[] HotBetTitle_TileMapNames			= new string[11];
			string[] RespinReelFire_TileMapNames		= new string[9];
			string[] RespinTextAnim_TileMapNames		= new string[9];
			string[] PennyIdleLoopReels_TileMapNames	= new string[16];
			string[] PennyIdleLoopPick_TileMapNames		= new string[15];
			string[] PennyIdleLooptally_TileMapNames	= new string[15];
			string[] PennyPickCircle_TileMapNames		= new string[12];
			string[] PennyPickReturn_TileMapNames		= new string[7];
			string[] PennyToTallyStart_TileMapNames		= new string[9];
			string[] PennyToTallyMiddle_TileMapNames	= new string[3];
			string[] PennyToTallyEnd_TileMapNames		= new string[5];
			string[] TallyExplode_TileMapNames			= new string[5];
			string[] TallyFire_TileMapNames				= new string[10];
			string[] PickedPrizes_TileMapNames			= new string[8];
			string[] PickedCoin_TileMapNames			= new string[16];
			string[] PickedSpins_TileMapNames			= new string[21];
			string[] PennyOverlays_TileMapName			= new string[6];
			string[] PennyOverlaysBG_TileMapName		= new string[3];
			string[] Explode_TileMapNames				= new string[5];

			// The PennyOverlays frames are split by hand rather than by a loop. Frames 06 to 08
			// form the background map and frames 00 to 05 the foreground map, with no overlap.
			PennyOverlaysBG_TileMapName[0] = "PennyOverlays_06";
			PennyOverlaysBG_TileMapName[1] = "PennyOverlays_07";
			PennyOverlaysBG_TileMapName[2] = "PennyOverlays_08";

			PennyOverlays_TileMapName[0] = "PennyOverlays_00";
			PennyOverlays_TileMapName[1] = "PennyOverlays_01";
			PennyOverlays_TileMapName[2] = "PennyOverlays_02";
			PennyOverlays_TileMapName[3] = "PennyOverlays_03";
			PennyOverlays_TileMapName[4] = "PennyOverlays_04";
			PennyOverlays_TileMapName[5] = "PennyOverlays_05";

			// Frame names use a two-digit suffix, e.g. index 4 gives "TallyExplode_04", index 9
			// gives "TallyExplode_09" and index 12 gives "TallyExplode_12".
			for(int i=0; i<Explode_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					Explode_TileMapNames[i] = "TallyExplode_0" + i.ToString();
				}
				else
				{
					Explode_TileMapNames[i] = "TallyExplode_" + i.ToString();
				}
			}
			
			// This list has 21 entries, so indices 10 to 20 take the else branch. For example,
			// index 15 gives "PickedSpins_15" rather than "PickedSpins_015", and the last name is
			// "PickedSpins_20".
			for(int i=0; i<PickedSpins_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PickedSpins_TileMapNames[i] = "PickedSpins_0" + i.ToString();
				}
				else
				{
					PickedSpins_TileMapNames[i] = "PickedSpins_" + i.ToString();
				}
			}
			
			// Sixteen entries, so indices 10 to 15 use the else branch and the names end at
			// "PickedCoin_15".
			for(int i=0; i<PickedCoin_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PickedCoin_TileMapNames[i] = "PickedCoin_0" + i.ToString();
				}
				else
				{
					PickedCoin_TileMapNames[i] = "PickedCoin_" + i.ToString();
				}
			}
			
			// Eight entries, so only the first branch runs and the names go from
			// HotBetReelFlame_00 to HotBetReelFlame_07. The value 7 passed when its animator is
			// built matches the last of these.
			for(int i=0; i<HotBetReelFlame_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					HotBetReelFlame_TileMapNames[i] = "HotBetReelFlame_0" + i.ToString();
				}
				else
				{
					HotBetReelFlame_TileMapNames[i] = "HotBetReelFlame_" + i.ToString();
				}
			}

			// Four entries give HotBetButtonFlame_00 to _03; its animator later passes 3.
			for(int i=0; i<HotBetButtonFlame_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					HotBetButtonFlame_TileMapNames[i] = "HotBetButtonFlame_0" + i.ToString();
				}
				else
				{
					HotBetButtonFlame_TileMapNames[i] = "HotBetButtonFlame_" + i.ToString();
				}
			}

			// Eleven entries: index 10 is the only one that takes the else branch, giving
			// "HotBetTitle_10".
			for(int i=0; i<HotBetTitle_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					HotBetTitle_TileMapNames[i] = "HotBetTitle_0" + i.ToString();
				}
				else
				{
					HotBetTitle_TileMapNames[i] = "HotBetTitle_" + i.ToString();
				}
			}

			// Sixteen entries: indices 10 to 15 take the else branch, ending at
			// "PennyIdleLoopReels_15".
			for(int i=0; i<PennyIdleLoopReels_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PennyIdleLoopReels_TileMapNames[i] = "PennyIdleLoopReels_0" + i.ToString();
				}
				else
				{
					PennyIdleLoopReels_TileMapNames[i] = "PennyIdleLoopReels_" + i.ToString();
				}
			}
			
			for(int i=0; i<PennyIdleLoopPick_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PennyIdleLoopPick_TileMapNames[i] = "PennyIdleLoopPick_0" + i.ToString();
				}
				else
				{
					PennyIdleLoopPick_TileMapNames[i] = "PennyIdleLoopPick_" + i.ToString();
				}
			}
			
			// The requested names keep the lowercase "tally" of this array's name
			// ("PennyIdleLooptally_00" onward), although the field it feeds is spelled
			// pTileMap_PennyIdleLoopTally.
			for(int i=0; i<PennyIdleLooptally_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PennyIdleLooptally_TileMapNames[i] = "PennyIdleLooptally_0" + i.ToString();
				}
				else
				{
					PennyIdleLooptally_TileMapNames[i] = "PennyIdleLooptally_" + i.ToString();
				}
			}

			// Twelve entries, so indices 10 and 11 produce "PennyPickCircle_10" and
			// "PennyPickCircle_11".
			for(int i=0; i<PennyPickCircle_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PennyPickCircle_TileMapNames[i] = "PennyPickCircle_0" + i.ToString();
				}
				else
				{
					PennyPickCircle_TileMapNames[i] = "PennyPickCircle_" + i.ToString();
				}
			}

			// Seven entries, PennyPickReturn_00 to PennyPickReturn_06, all from the first branch.
			for(int i=0; i<PennyPickReturn_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PennyPickReturn_TileMapNames[i] = "PennyPickReturn_0" + i.ToString();
				}
				else
				{
					PennyPickReturn_TileMapNames[i] = "PennyPickReturn_" + i.ToString();
				}
			}

			// The start, middle and end lists hold 9, 3 and 5 names, and each list becomes its own
			// tile map.
			for(int i=0; i<PennyToTallyStart_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PennyToTallyStart_TileMapNames[i] = "PennyToTallyStart_0" + i.ToString();
				}
				else
				{
					PennyToTallyStart_TileMapNames[i] = "PennyToTallyStart_" + i.ToString();
				}
			}

			for(int i=0; i<PennyToTallyMiddle_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PennyToTallyMiddle_TileMapNames[i] = "PennyToTallyMiddle_0" + i.ToString();
				}
				else
				{
					PennyToTallyMiddle_TileMapNames[i] = "PennyToTallyMiddle_" + i.ToString();
				}
			}

			for(int i=0; i<PennyToTallyEnd_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PennyToTallyEnd_TileMapNames[i] = "PennyToTallyEnd_0" + i.ToString();
				}
				else
				{
					PennyToTallyEnd_TileMapNames[i] = "PennyToTallyEnd_" + i.ToString();
				}
			}

			for(int i=0; i<TallyExplode_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					TallyExplode_TileMapNames[i] = "TallyExplode_0" + i.ToString();
				}
				else
				{
					TallyExplode_TileMapNames[i] = "TallyExplode_" + i.ToString();
				}
			}

			// Ten entries stop at index 9, so the else branch never runs and the last name is
			// "TallyFire_09".
			for(int i=0; i<TallyFire_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					TallyFire_TileMapNames[i] = "TallyFire_0" + i.ToString();
				}
				else
				{
					TallyFire_TileMapNames[i] = "TallyFire_" + i.ToString();
				}
			}

			// Nine entries, RespinTextAnim_00 to RespinTextAnim_08. The animator built from them
			// passes 8.
			for(int i=0; i<RespinTextAnim_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					RespinTextAnim_TileMapNames[i] = "RespinTextAnim_0" + i.ToString();
				}
				else
				{
					RespinTextAnim_TileMapNames[i] = "RespinTextAnim_" + i.ToString();
				}
			}

			// Nine names, RespinReelFire_00 to RespinReelFire_08. All five respin fire animators
			// share the one tile map made from this list.
			for(int i=0; i<RespinReelFire_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					RespinReelFire_TileMapNames[i] = "RespinReelFire_0" + i.ToString();
				}
				else
				{
					RespinReelFire_TileMapNames[i] = "RespinReelFire_" + i.ToString();
				}
			}

			// These names use the "HHPPickAssets_" prefix instead of the array's PickedPrizes
			// name, giving HHPPickAssets_00 to HHPPickAssets_07.
			for(int i=0; i<PickedPrizes_TileMapNames.Length; i++)
			{
				if (i < 10)
				{
					PickedPrizes_TileMapNames[i] = "HHPPickAssets_0" + i.ToString();
				}
				else
				{
					PickedPrizes_TileMapNames[i] = "HHPPickAssets_" + i.ToString();
				}
			}
			
			// Every name list has been fully filled by this point, and each call below reads the
			// array built for it above.
			pTileMap_HotBetButtonFlame				= GetPhantomTileMap(HotBetButtonFlame_TileMapNames);
			pTileMap_HotBetReelFlame				= GetPhantomTileMap(HotBetReelFlame_TileMapNames);
			pTileMap_HotBetTitle					= GetPhantomTileMap(HotBetTitle_TileMapNames);
			pTileMap_RespinReelFire					= GetPhantomTileMap(RespinReelFire_TileMapNames);
			pTileMap_RespinTextAnim					= GetPhantomTileMap(RespinTextAnim_TileMapNames);
			pTileMap_PennyIdleLoopReels				= GetPhantomTileMap(PennyIdleLoopReels_TileMapNames);
			pTileMap_PennyIdleLoopPick				= GetPhantomTileMap(PennyIdleLoopPick_TileMapNames);
			pTileMap_PennyIdleLoopTally				= GetPhantomTileMap(PennyIdleLooptally_TileMapNames);
			pTileMap_PennyPickCircle				= GetPhantomTileMap(PennyPickCircle_TileMapNames);
			pTileMap_PennyPickReturn				= GetPhantomTileMap(PennyPickReturn_TileMapNames);
			pTileMap_PennyToTallyStart				= GetPhantomTileMap(PennyToTallyStart_TileMapNames);
			pTileMap_PennyToTallyMiddle				= GetPhantomTileMap(PennyToTallyMiddle_TileMapNames);
			pTileMap_PennyToTallyEnd				= GetPhantomTileMap(PennyToTallyEnd_TileMapNames);
			pTileMap_TallyExplode					= GetPhantomTileMap(TallyExplode_TileMapNames);
			pTileMap_TallyFire						= GetPhantomTileMap(TallyFire_TileMapNames);

			pTileMap_PickedPrizes					= GetPhantomTileMap(PickedPrizes_TileMapNames);
			pTileMap_PickedCoin						= GetPhantomTileMap(PickedCoin_TileMapNames);
			pTileMap_PickedSpins					= GetPhantomTileMap(PickedSpins_TileMapNames);
			// The two overlay lists were filled by hand above rather than by a loop, but they are
			// loaded the same way as the others.
			pTileMap_PennyOverlays					= GetPhantomTileMap(PennyOverlays_TileMapName);
			pTileMap_PennyOverlaysBG				= GetPhantomTileMap(PennyOverlaysBG_TileMapName);
			pTileMap_Explode						= GetPhantomTileMap(Explode_TileMapNames);

			// Animating Tilemaps
			pAnimTilemap_HotBetButtonFlame			= new AnimatingTileMap(pTileMap_HotBetButtonFlame, 0, 3, 16);
			pAnimTilemap_HotBetReelFlame			= new AnimatingTileMap(pTileMap_HotBetReelFlame, 0, 7, 16);
			pAnimTilemap_HotBetTitle				= new AnimatingTileMap(pTileMap_HotBetTitle, 0, 10, 16);

			// Fills all five slots of the array, each with its own animator over the same
			// pTileMap_RespinReelFire frames and the same 0, 8, 16 arguments.
			for (int i = 0; i < 5; i++)
			{
				pAnimTilemap_RespinReelFire [i]		= new AnimatingTileMap(pTileMap_RespinReelFire, 0, 8, 16);
			}
			
			pAnimTilemap_RespinText					= new AnimatingTileMap(pTileMap_RespinTextAnim, 0, 8, 16);
			pAnimTilemap_PennyIdleLoopReels			= new AnimatingTileMap(pTileMap_PennyIdleLoopReels, 0, 15, 16);
			pAnimTilemap_PennyIdleLoopPick			= new AnimatingTileMap(pTileMap_PennyIdleLoopPick, 0, 13, 16);
			pAnimTilemap_PennyIdleLoopTally			= new AnimatingTileMap(pTileMap_PennyIdleLoopTally, 0, 14, 16);

            

			// Fonts
			pFont_TallyBonusWonAndSpins				= GetPhantomFont("Fonts","BonusWonFont_");
			pFont_TallyPicks						= GetPhantomFont("Fonts","TallyPicksFont_");

			// Samples
			pSample_en_US_end_02					= GetPhantomSample("en_US_end_02",true);
			pSample_en_US_instruct_01				= GetPhantomSample("en_US_instruct_01",true);
			pSample_en_US_instruct_03				= GetPhantomSample("en_US_instruct_03",true);
			pSample_en_US_instruct_04				= GetPhantomSample("en_US_instruct_04",true);
			pSample_en_US_instruct_05				= GetPhantomSample("en_US_instruct_05",true);
			pSample_en_US_instruct_06				= GetPhantomSample("en_US_instruct_06",true);
			pSample_en_US_outro_01					= GetPhantomSample("en_US_outro_01",true);
			pSample_en_US_outro_02					= GetPhantomSample("en_US_outro_02",true);
			pSample_en_US_penny_speech_02			= GetPhantomSample("en_US_penny_speech_02",true);
			pSample_hhp_bangupwinbig				= GetPhantomSample("hhp_bangupwinbig",true);
			pSample_hhp_bangupwinsmall				= GetPhantomSample("hhp_bangupwinsmall",true);
			pSample_hhp_buildup						= GetPhantomSample("hhp_buildup",true);
			pSample_hhp_exploding_head				= GetPhantomSample("hhp_exploding_head",true);
			pSample_hhp_flyby						= GetPhantomSample("hhp_flyby",true);
			pSample_hhp_magic						= GetPhantomSample("hhp_magic",true);
			pSample_hhp_magic_up					= GetPhantomSample("hhp_magic_up",true);
			pSample_hhp_music_intro					= GetPhantomSample("hhp_music_intro", true);
			pSample_hhp_penny_award					= GetPhantomSample("hhp_penny_award",true);
			pSample_hhp_penny_award_2				= GetPhantomSample("hhp_penny_award_2",true);
			pSample_hhp_placardhit					= GetPhantomSample("hhp_placardhit",true);
			pSample_hhp_poof						= GetPhantomSample("hhp_poof",true);
			pSample_hhp_respin_win					= GetPhantomSample("hhp_respin_win",true);
			pSample_hhp_respin2						= GetPhantomSample("hhp_respin2",true);
			pSample_hhp_slam1						= GetPhantomSample("hhp_slam1",true);
			pSample_hhp_slam2						= GetPhantomSample("hhp_slam2",true);
			pSample_hhp_slam3						= GetPhantomSample("hhp_slam3",true);
			pSample_hhp_touch						= GetPhantomSample("hhp_touch",true);
			pSample_hhp_transition					= GetPhantomSample("hhp_transition", true);
			pSample_REEL_STOP_01					= GetPhantomSample("REEL_STOP_01",true);
			pSample_hhp_pickem_loop					= GetPhantomSample("hhp_pickem_loop",true);
			pSample_hhp_pickem_outro				= GetPhantomSample("hhp_pickem_outro",true);
		}
	}
}
