/*
 * Loads and holds the Lakota HD assets, and plays and stops the win count-up sounds.
 * LakotaHDAssetMap.InitializeAssets runs the base setup first, then gets the math and coordinate
 * loaders. After that it loads textures, After Effects compositions, symbol animations and sound
 * samples into public fields for other code to read. LakotaHDCelebrations chooses between a
 * counter loop and a celebration sample for the current celebration level. It uses its controller
 * sprites' action queues as timers, so that count-ups and stingers do not overlap.
 */
using DarkTonic.MasterAudio;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LakotaHD {
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class LakotaHDAssetMap : AssetMap {
		/// <summary>
		/// The same document name is passed as a literal to GetCoordLoader in InitializeAssets.
		/// </summary>
		private const string _DOC_COORDS = "Lakota_Unity_ScreenCoords";

		public AnimatingTileMap[] pAnims_MainSymbols = null;

		public CoordLoader coordLoader = null;

		public MathLoader mathLoader;

		public AnimatingAEComposition INF_Text_Tomahawk_Prize_AECompData;

		public AnimatingAEComposition PLT_BG_AECompData;

		public AnimatingAEComposition PLT_FS_AECompData;

		public AnimatingAEComposition SYM_BG_Bison_AECompData;

		public AnimatingAEComposition SYM_BG_Eagle_AECompData;

		public AnimatingAEComposition SYM_BG_IndianCheif_AECompData;

		public AnimatingAEComposition SYM_BG_Tomahawk_AECompData;

		public AnimatingAEComposition SYM_BG_Wolf_AECompData;

		public AnimatingAEComposition PLT_Bkg_AECompData;

		public AnimatingAEComposition PLT_BG_Separators_AECompData;

		public AnimatingAEComposition PLT_FS_Separators_AECompData;

		public PhantomSample Sound_tomahawk;

		public PhantomSample Sound_buffalo;

		public PhantomSample Sound_eagle;

		public PhantomSample Sound_feature_trigger;

		public PhantomSample Sound_lightning;

		public PhantomSample Sound_reel_stop_1;

		public PhantomSample Sound_reel_stop_2;

		public PhantomSample Sound_reel_stop_3;

		public PhantomSample Sound_reel_stop;

		public PhantomSample Sound_tomahawkfeature;

		public PhantomSample Sound_wolf;

		public PhantomSample Sound_Coins;

		public PhantomSample Sound_CoinsAndGems;

		public PhantomSample[] pBangups;

		public PhantomTexture Texture_Bonus_Reels_In_Play;

		public PhantomTexture Texture_INF_Text_CongratulationsGamesWon;

		public PhantomTexture Texture_INF_Text_CongratulationsGamesWon_8;

		public PhantomTexture Texture_INF_Text_CongratulationsGamesWon_12;

		public PhantomTexture Texture_INF_Text_CongratulationsGamesWon_16;

		public PhantomTexture Texture_INF_Text_SpinToStart;

		public PhantomTexture Texture_INF_Text_FreGamesCompleted;

		/// <summary>
		/// The value 16 matches the rate given to every symbol animation in SetupSymbols.
		/// </summary>
		private const float _STANDARD_FRAMERATE = 16f;

		public LakotaHDAssetMap(PhantomAssetBundle pBundle, int stageWidth,int stageHeight)
			: base(pBundle, stageWidth, stageHeight) {
		}

		/// <summary>
		/// The base initialization runs first, so the math and coordinate loaders can be fetched
		/// before any asset groups load.
		/// </summary>
		protected override void InitializeAssets() {
			base.InitializeAssets();
			mathLoader = GetMathLoader();
			coordLoader = GetCoordLoader("Lakota_Unity_ScreenCoords");
			LoadTextures();
			SetupAeCompAnimations();
			SetupSymbols();
			LoadSoundFiles();
		}

		private void LoadSoundFiles() {
			Sound_tomahawk = GetPhantomSample("tomahawk");
			Sound_buffalo = GetPhantomSample("buffalo");
			Sound_eagle = GetPhantomSample("eagle");
			Sound_feature_trigger = GetPhantomSample("feature_trigger");
			Sound_lightning = GetPhantomSample("lightning");
			Sound_reel_stop_1 = GetPhantomSample("reel_stop_1");
			Sound_reel_stop_2 = GetPhantomSample("reel_stop_2");
			Sound_reel_stop_3 = GetPhantomSample("reel_stop_3");
			Sound_reel_stop = GetPhantomSample("reel_stop");
			Sound_tomahawkfeature = GetPhantomSample("tomahawkfeature");
			Sound_wolf = GetPhantomSample("wolf");
			Sound_Coins = GetPhantomSample("Set3_Coins");
			Sound_CoinsAndGems = GetPhantomSample("Set3_CoinsAndGems");
			// Sixteen bangup samples: slot i holds the sample named "win" followed by i + 1, so
			// slot 0 is win1 and slot 15 is win16.
			pBangups = new PhantomSample[16];
			for (int i = 0; i <= 15; i++) {
				pBangups[i] = GetPhantomSample("win" + (i + 1));
			}
		}

		private void SetupAeCompAnimations() {
			INF_Text_Tomahawk_Prize_AECompData = GetAeComposition("INF_Text_Tomahawk_Prize_AECompData");
			PLT_BG_AECompData = GetAeComposition("PLT_BG_AECompData");
			PLT_FS_AECompData = GetAeComposition("PLT_FS_AECompData");
			SYM_BG_Bison_AECompData = GetAeComposition("SYM_BG_Bison_AECompData");
			SYM_BG_Eagle_AECompData = GetAeComposition("SYM_BG_Eagle_AECompData");
			SYM_BG_IndianCheif_AECompData = GetAeComposition("SYM_BG_IndianCheif_AECompData");
			SYM_BG_Tomahawk_AECompData = GetAeComposition("SYM_BG_Tomahawk_AECompData");
			SYM_BG_Wolf_AECompData = GetAeComposition("SYM_BG_Wolf_AECompData");
			PLT_Bkg_AECompData = GetAeComposition("PLT_Bkg_AECompData");
			PLT_BG_Separators_AECompData = GetAeComposition("PLT_BG_Separators_AECompData");
			PLT_FS_Separators_AECompData = GetAeComposition("PLT_FS_Separators_AECompData");
		}

		private void SetupSymbols() {
			// A tile's position in this array is its symbol index. Names repeat, so several symbol
			// indices share the same art.
			string[] symbolNames = new string[32] {
				"SYM_BG_IndianChief",
				"SYM_BG_Bison",
				"SYM_BG_Eagle",
				"SYM_BG_Wolf",
				"SYM_BG_Tipi",
				"SYM_BG_A",
				"SYM_BG_K",
				"SYM_BG_Q",
				"SYM_BG_J",
				"SYM_Rect_Tomahawks",
				"SYM_BG_IndianChief",
				"SYM_BG_Bison",
				"SYM_BG_Eagle",
				"SYM_BG_Wolf",
				"SYM_BG_Tipi",
				"SYM_BG_A",
				"SYM_BG_K",
				"SYM_BG_Q",
				"SYM_BG_J",
				"SYM_Rect_Tomahawks",
				"SYM_BG_A",
				"SYM_BG_K",
				"SYM_BG_Q",
				"SYM_BG_J",
				"SYM_BG_A",
				"SYM_BG_K",
				"SYM_BG_Q",
				"SYM_BG_J",
				"SYM_BG_A",
				"SYM_BG_K",
				"SYM_BG_Q",
				"SYM_BG_J"
			};
			PhantomTileMap symbolTileMap = GetPhantomTileMap(symbolNames);
			pAnims_MainSymbols = new AnimatingTileMap[32];
			// Each symbol gets an animation built from tile i, at 16 frames per second.
			for (int i = 0; i < 32; i++) {
				pAnims_MainSymbols[i] = new AnimatingTileMap(symbolTileMap, null, i, i, i, 16f);
			}
			// Slots 0 and 9 are then replaced with default-constructed animations, discarding the
			// tile-based ones built for them in the loop.
			pAnims_MainSymbols[0] = new AnimatingTileMap();
			pAnims_MainSymbols[9] = new AnimatingTileMap();
		}

		private void LoadTextures() {
			Texture_Bonus_Reels_In_Play = GetPhantomTextureFromJSON("INF_Text_BonusReelsInPlay");
			Texture_INF_Text_CongratulationsGamesWon = GetPhantomTextureFromJSON("INF_Text_CongratulationsGamesWon");
			Texture_INF_Text_CongratulationsGamesWon_8 = GetPhantomTextureFromJSON("INF_Text_CongratulationsGamesWon_8");
			Texture_INF_Text_CongratulationsGamesWon_12 = GetPhantomTextureFromJSON("INF_Text_CongratulationsGamesWon_12");
			Texture_INF_Text_CongratulationsGamesWon_16 = GetPhantomTextureFromJSON("INF_Text_CongratulationsGamesWon_16");
			Texture_INF_Text_SpinToStart = GetPhantomTextureFromJSON("INF_Text_SpinToStart");
			Texture_INF_Text_FreGamesCompleted = GetPhantomTextureFromJSON("INF_Text_FreGamesCompleted");
		}
	}

	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class LakotaHDCelebrations : HydraSlotCelebrations {
		public LakotaHDCelebrations(bool _bShowAsCash)
			: base(_bShowAsCash) {
		}

		/// <summary>
		/// Counter-loop levels start the slot counter loop with that level's stinger and beat time,
		/// but only when both the loop player and the loop sample exist. Other levels fade out
		/// free-spin music over 50 ms during free spins, then play or loop the celebration sample.
		/// The counters controller's queue is then reset and holds a dummy action lasting the
		/// count-up duration at iBangupSampleIndex, which serves as its timer.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins) {
			float presentTime = PhantomUtil.PhantomGetTimeMS();
			if (IsCounterLoop(iCurrentCelebrationLevel)) {
				PhantomSample counterLoop = GetCounterLoop(iCurrentCelebrationLevel);
				PhantomSample stinger = GetStinger(iCurrentCelebrationLevel);
				if (m_pSlotCounterLoop != null && counterLoop != null) {
					m_pSlotCounterLoop.Start(counterLoop, stinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
				}
			} else {
				PhantomSample celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				if (m_bDoingFreeSpins) {
					FadeOutFreeSpinMusic(50f);
				}
				if (celebrationSample != null) {
					if (!bDoesBangupLoop) {
						celebrationSample.Play();
					} else {
						celebrationSample.Loop();
					}
					if (pSprite_BaseCountersController != null) {
						pSprite_BaseCountersController.ClearActionsQueue();
						if (pSprite_BaseStingersController != null) {
							pSprite_BaseStingersController.ClearActionsQueue();
						}
						pSprite_BaseCountersController.QueueDummyAction(presentTime, fCountupDurations[iBangupSampleIndex]);
					}
				}
			}
		}

		public override void StopCelebrations() {
			base.StopCelebrations();
		}

		/// <summary>
		/// Stops the counter loop. During free spins, it fades the counter music over 500 ms and,
		/// if the stinger controller is idle, queues the free-spin stinger 250 ms later. The
		/// celebration sample fades out unless trailing bangup audio is on and the win accumulator
		/// has stopped adjusting.
		/// </summary>
		public override void StopCreditCounterLoop() {
			float presentTime = PhantomUtil.PhantomGetTimeMS();
			if (m_pSlotCounterLoop != null) {
				m_pSlotCounterLoop.Stop();
			}
			if (m_bDoingFreeSpins && pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null) {
				FadeOutFreeSpinMusicCounter(500f);
				if (pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete()) {
					pSprite_FreeSpinStingerController.QueuePlaySound(presentTime + 250f, pSample_FreeSpinsStinger);
				}
			}
			if (pSprite_BaseCountersController != null) {
				PhantomSample celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				PhantomSample celebrationStinger = GetCelebrationStinger(iCurrentCelebrationLevel);

				if (celebrationSample != null && (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())) {
					pSprite_Timer.QueueFadeOutSound(presentTime, fBangupFadeOutDuration, celebrationSample);
				}
				// The celebration stinger plays only while the count-up is still timed and no
				// stinger is queued. The dummy action then keeps the stinger controller busy for
				// the sample's length, so the next stinger waits.
				if (pSprite_BaseStingersController != null && !pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete() && celebrationStinger != null) {
					pSprite_Timer.QueuePlaySound(presentTime, celebrationStinger);
					pSprite_BaseStingersController.QueueDummyAction(presentTime, celebrationStinger.GetSampleLength());
				}
			}
		}
	}
}
