/*
 * Loads the reel-plate, overlay, font, particle and sound assets for one slot game from an asset
 * bundle and keeps them in public fields that the game class reads. The constructor passes the
 * bundle and stage size to the base map. It then runs the init steps in a fixed order: reel
 * plates, then overlays and the jackpot font, then an empty celebration step, then particles, then
 * samples. Each step is virtual, so a subclass can replace one group of loads without touching the
 * others. The slot game reads several sound arrays by index, so their lengths and order matter.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.Velranex;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
	/// <summary>
	/// Holds the loaded assets; each field stays null until the constructor's init step for its
	/// group assigns it.
	/// </summary>
	public class EightyEightFortunesHDAssetMap : HydraGARRETRAAssetMap
	{
		//Reel Plate Layer Animations
		public AnimatingAEComposition       ae_BGReelPlate;
		public AnimatingAEComposition       ae_FSReelPlate;
		public AnimatingAEComposition       ae_FSReelPlateMask;


		//Game Overlay Animations
		public AnimatingAEComposition       ae_JackpotMeter_SetA;
		public AnimatingAEComposition       ae_JackpotMeter_SetB;
		public AnimatingAEComposition       ae_FreeGamesBackground;
		public AnimatingAEComposition       ae_FreeGamesIntro;
		public AnimatingAEComposition       ae_FreeGamesLoop;
		public AnimatingAEComposition       ae_SymbolGongOverlay;
		public AnimatingAEComposition       ae_PickemBall;

		//Particles
		public PhantomSpriteParticleSystem  pParticle_BigWin;
		public PhantomSpriteParticleSystem  pParticle_FreeGames;

		//SGTileMaps
		public PhantomTileMap               pTileMap_EmptyPayingSymbols;

		//Samples
		public PhantomSample                pSample_88F_SLOT_INTRO;
		/// <summary>
		/// Single-element array, filled in InitSamples.
		/// </summary>
		public PhantomSample[]              pSample_88F_FreeGameIntro;
		public PhantomSample[]              pSample_88F_Skits;

        /// <summary>
        /// Each of these five arrays holds exactly one sample.
        /// </summary>
        public PhantomSample[]              pSample_88F_FeatureGongs_1;  //Seq1
        public PhantomSample[]              pSample_88F_FeatureGongs_2;  //Seq2
        public PhantomSample[]              pSample_88F_FeatureGongs_3;  //Seq3
        public PhantomSample[]              pSample_88F_FeatureGongs_4;  //Seq4
        public PhantomSample[]              pSample_88F_FeatureGongs_5;  //Seq5
		
        /// <summary>
        /// Five gong samples. The slot game plays entry count minus one, where count is the number
        /// of leftmost consecutive reels with a gong counted so far, so index 0 is the sound for
        /// the first reel's gong.
        /// </summary>
        public PhantomSample[] pSamples_GongTrigs;

        /// <summary>
        /// Five entries indexed by the number of wild reels landed this spin minus one, running
        /// from one bat to five.
        /// </summary>
        public PhantomSample[] pSamples_BatReelStop;

        /// <summary>
        /// Five entries indexed like pSamples_GongTrigs, played when a wild lands on a reel that
        /// continues the gong run.
        /// </summary>
        public PhantomSample[] pSamples_GongBatFlyTrigs;


		//Typewriter
		public PhantomTypeWriterFontSingleCharacter		pFont_JackpotFont;
		public PhantomTypeWriter[]			pTextBoxLabel;
		
		/// <summary>
		/// The init steps only differ in load order; none of them reads a field that another step
		/// assigns.
		/// </summary>
		public EightyEightFortunesHDAssetMap(PhantomAssetBundle pBundle, int iStageWidth, int iStageHeight) : base(pBundle, iStageWidth, iStageHeight)
		{
			InitReelPlateLayerAnimations();
			InitGameOverlayAnimations();
			InitCelebrationOverlayAnimations();
			InitParticles();
			InitSamples();
		}
		protected virtual void InitReelPlateLayerAnimations()
		{
			ae_BGReelPlate = LoadAnimatingAECompFromY4mFile("88F_GamePlateBG.y4m");
			ae_FSReelPlate = LoadAnimatingAECompFromY4mFile("88F_FS_GamePlateBG.y4m"); 
			ae_FSReelPlateMask = LoadAnimatingAECompFromY4mFile("88F_FS_GamePlateMask.y4m");
			
		}
		
		protected virtual void InitGameOverlayAnimations()
		{
			ae_JackpotMeter_SetA = LoadAnimatingAECompFromY4mFile("88F_JackpotMeter_SetA.y4m");
			ae_JackpotMeter_SetB = LoadAnimatingAECompFromY4mFile("88F_JackpotMeter_SetB.y4m");
			ae_FreeGamesBackground = LoadAnimatingAECompFromY4mFile("88F_FreeGames_BG.y4m");
			ae_FreeGamesIntro = LoadAnimatingAECompFromY4mFile("88F_FreeGames_Intro.y4m");
			ae_FreeGamesLoop = LoadAnimatingAECompFromY4mFile("88F_FreeGames_Loop.y4m");
			ae_SymbolGongOverlay = LoadAnimatingAECompFromY4mFile("88F_Symbol_Overlay.y4m");
            ae_PickemBall = LoadAnimatingAECompFromY4mFile("88F_ProgPickem_Ball.y4m");
		
			// Builds the jackpot meter font from a texture and its companion tab-text file in the
			// same bundle; the slot game draws the meter amounts with it, so both assets must
			// exist under these names.
			pFont_JackpotFont = new PhantomTypeWriterFontSingleCharacter(bundle.PhantomLoadAsset<Texture2D>("88F_JackpotFont-export.png"), 9, 21, 1, 1, ' ', bundle.PhantomLoadAsset<TextAsset>("88F_JackpotFont-export.tab").text);
		}
		
		/// <summary>
		/// Empty hook kept in the constructor's sequence so a subclass can load celebration assets
		/// at that point.
		/// </summary>
		protected virtual void InitCelebrationOverlayAnimations()
		{
		}
		
		protected virtual void InitParticles()
		{
			// The big-win system gets an empty sprite-name list and only a composition file,
			// unlike the free-games system below, which names one sprite.
			pParticle_BigWin = new PhantomSpriteParticleSystem(bundle,
				new string[]
				{
				},
				"88F_BigWin_Base_IN_Particle.y4m");


			pParticle_FreeGames = new PhantomSpriteParticleSystem(bundle,
				new string[]
				{
				"88F_FreeGames_Petals_Particle_01-export"
				},
				"88F_FreeGames_Petals.y4m");

			
		}
		
		protected virtual void InitSamples()
		{
			// The slot game hands this sample to its celebration manager as the big-win sound.
			pSample_win16 = LoadSample("Playa_88_F_win16"); //Tier 3


			pSample_88F_SLOT_INTRO = LoadSample("Playa_88_F_SLOT_Down_QUEST_intro_loop"); //Music

            pSample_88F_FreeGameIntro = new PhantomSample[1];
            pSample_88F_FreeGameIntro[0] = LoadSample("Playa_88_F_BowlIn_To_QUEST"); 

            pSample_88F_Skits = new PhantomSample[5];
            pSample_88F_Skits[0] = LoadSample("Playa_88_F_Gong_Single"); 
            pSample_88F_Skits[1] = LoadSample("Playa_88_F_Gong_Double"); 
            pSample_88F_Skits[2] = LoadSample("Playa_88_F_Gong_Triple"); 
            pSample_88F_Skits[3] = LoadSample("Playa_88_F_Gong_Reel_Stop"); 
            pSample_88F_Skits[4] = LoadSample("Playa_88_F_Gong_On_Reels"); 

            pSample_88F_FeatureGongs_1 = new PhantomSample[1]; 
            pSample_88F_FeatureGongs_1[0] = LoadSample("Playa_88_F_Gong_Multi_01"); 

            pSample_88F_FeatureGongs_2 = new PhantomSample[1]; 
            pSample_88F_FeatureGongs_2[0] = LoadSample("Playa_88_F_Gong_Multi_02"); 

            pSample_88F_FeatureGongs_3 = new PhantomSample[1]; 
            pSample_88F_FeatureGongs_3[0] = LoadSample("Playa_88_F_Gong_Multi_03"); 

            pSample_88F_FeatureGongs_4 = new PhantomSample[1]; 
            pSample_88F_FeatureGongs_4[0] = LoadSample("Playa_88_F_Gong_Multi_04");

            pSample_88F_FeatureGongs_5 = new PhantomSample[1]; 
            pSample_88F_FeatureGongs_5[0] = LoadSample("Playa_88_F_Gong_Multi_05");

            // Order here is the order of gongs along the reels: entry 0 plays for reel 0's gong,
            // entry 4 for a run reaching reel 4.
            pSamples_GongTrigs = new PhantomSample[5]; 
            pSamples_GongTrigs[0] = LoadSample("88F_Fortune_GONG"); 
            pSamples_GongTrigs[1] = LoadSample("88F_Fortune_GONG2"); 
            pSamples_GongTrigs[2] = LoadSample("88F_Fortune_GONG3"); 
            pSamples_GongTrigs[3] = LoadSample("88F_Fortune_GONG4"); 
            pSamples_GongTrigs[4] = LoadSample("88F_Fortune_GONG5"); 

            pSamples_BatReelStop = new PhantomSample[5]; 
            pSamples_BatReelStop[0] = LoadSample("Playa_88_F_Bat_Reel_Stop_BAT1"); 
            pSamples_BatReelStop[1] = LoadSample("Playa_88_F_Bat_Reel_Stop_BAT12"); 
            pSamples_BatReelStop[2] = LoadSample("Playa_88_F_Bat_Reel_Stop_BAT123"); 
            pSamples_BatReelStop[3] = LoadSample("Playa_88_F_Bat_Reel_Stop_BAT1234"); 
            pSamples_BatReelStop[4] = LoadSample("Playa_88_F_Bat_Reel_Stop_BAT12345"); 

            pSamples_GongBatFlyTrigs = new PhantomSample[5]; 
            pSamples_GongBatFlyTrigs[0] = LoadSample("88F_Bat_GONG"); 
            pSamples_GongBatFlyTrigs[1] = LoadSample("88F_Bat_GONG2"); 
            pSamples_GongBatFlyTrigs[2] = LoadSample("88F_Bat_GONG3"); 
            pSamples_GongBatFlyTrigs[3] = LoadSample("88F_Bat_GONG4");
            pSamples_GongBatFlyTrigs[4] = LoadSample("88F_Bat_GONG5"); 
           
        }
    }
}
