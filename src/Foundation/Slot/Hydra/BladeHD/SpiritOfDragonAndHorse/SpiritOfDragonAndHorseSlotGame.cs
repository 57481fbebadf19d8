/*
 * Runs a five-reel slot game with two reel sets: a base set built with 4 rows, 40 paylines and
 * symbols 0–20, and a free-spin set built with 8 rows, 80 paylines and symbols 21–43. The Init*
 * overrides build, in turn, the asset map, a 69-entry coordinate list, sprites, the math model,
 * the symbols and the reel sets. Every reel landing stops the next reel and tallies reels that
 * show bonus symbols. The pre-pay queue adds progressive jackpot bonuses and, on three or more
 * bonus symbols, a countup, a transition and a free-spins bonus. Transitions are timed by actions
 * queued on invisible timer sprites, which the Update* state methods poll before calling
 * CheckPayoutStatus.
 */
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
    /// <summary>
    /// These IL2CPP options drop the null, array-bounds and divide-by-zero checks from this class's
    /// generated code, so its methods rely on every index being in range and every reference being
    /// set before use.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class SpiritOfDragonAndHorseSlotGame : HydraBladeSlotGameHD
	{
		/// <summary>
		/// Game-specific asset map created in InitAssetBundles. Nearly every other Init method
		/// reads textures, compositions, sounds and coordinates from it, so it has to exist before
		/// any of them run.
		/// </summary>
		protected SpiritOfDragonAndHorseAssetMap pAssetMap_SODAH;
		protected HydraSymbol[] pSymbols_Main;
		/// <summary>
		/// Indexed by symbol ID. Only slots 21–43 get their own symbols from InitSymbolLists. Slot
		/// 0 is set to the last symbol built, index 43, and slots 1–20 stay null.
		/// </summary>
		protected HydraSymbol[] pSymbols_Free;
		protected PaylineConfigData pBasePaylineConfig;
		protected PaylineConfigData pFreePaylineConfig;
		/// <summary>
		/// Never shown; it serves as a clock. Sounds and dummy actions are queued on it, and the
		/// bonus and transition update methods poll ActionsComplete() to learn when a timed step
		/// has ended.
		/// </summary>
		protected PhantomSprite pSprite_Timer;
		/// <summary>
		/// Second clock, used for free-spin music. Its dummy action ends shortly before the intro
		/// sample finishes, which lets UpdateFSClickToContinue start the loop music;
		/// ResetSpinBasedVariables fades out the end sample while it is still busy.
		/// </summary>
		protected PhantomSprite pSprite_Timer_FS;
		protected PhantomSprite pSprite_ReelFrame;
		protected PhantomSprite pSprite_FSReelFrame;
		protected PhantomSprite pSprite_WinstackFrame;
		protected PhantomSprite pSprite_FSLogo;
		protected PhantomSprite pSprite_FreeSpinsAwarded;
		protected PhantomSprite pSprite_TouchToStart;
		protected PhantomSprite pSprite_FSAwardedText;
		protected PhantomSprite pSprite_BonusTriggerText;
		protected PhantomSprite pSprite_TransitionFont;
		protected PhantomSprite pSprite_RetriggerFrame;
		protected PhantomSprite pSprite_RetriggerText;
		protected PhantomSprite pSprite_BonusGuarantee;
		protected PhantomSprite pSprite_FreeSpinsAwardedBanner;
		protected PhantomSprite pSprite_PayChartBG;
		/// <summary>
		/// Never drawn. During the free-spin intro only its mid-point y is animated, and
		/// UpdateSprites copies that y into all four clip rects of each free-set reel every frame,
		/// so the reels slide in with it.
		/// </summary>
		protected PhantomSprite pSprite_FreeReelsClipRectYCoord;
		/// <summary>
		/// True when this spin's pre-pay queue holds a progressive bonus. It is passed to the
		/// winstack and cleared again in ResetSpinBasedVariables.
		/// </summary>
		protected bool jackpotWon;
		protected PhantomSprite pSprite_ProgressiveMeter;
		protected PhantomSprite pSprite_ProgressiveMeterOrangeText;
		protected PhantomSprite pSprite_ProgressiveMeterWhiteText;
		protected PhantomSprite pSprite_ProgressiveMeterYellowText;
		protected PhantomSprite pSprite_OrangeJackpotAnimBannerIntro;
		protected PhantomSprite pSprite_WhiteJackpotAnimBannerIntro;
		protected PhantomSprite pSprite_YellowJackpotAnimBannerIntro;
		protected PhantomSprite pSprite_OrangeJackpotAnimBannerOutro;
		protected PhantomSprite pSprite_WhiteJackpotAnimBannerOutro;
		protected PhantomSprite pSprite_YellowJackpotAnimBannerOutro;
		protected PhantomSprite pSprite_AnimOrange;
		protected PhantomSprite pSprite_AnimWhite;
		protected PhantomSprite pSprite_AnimYellow;
		/// <summary>
		/// The intro length is the fixed banner constant and the outro length is read from the
		/// outro composition. Their sum decides how long a progressive bonus waits before it pays.
		/// </summary>
		protected float fJackpotIntroAnimationDuration;
		protected float fJackpotOutroAnimationDuration;
		private HydraInfotext pInfoText_Base;
		private PhantomSprite[] pSprite_LogoInfoText;
		/// <summary>
		/// Toggled by the cheat buttons and used up on the next base-game spin by
		/// AddPrePayBonusRoundsToQueue, which clears each flag it acts on.
		/// </summary>
		protected bool cheatOrangeJackpot;
		protected bool cheatWhiteJackpot;
		protected bool cheatYellowJackpot;
		protected int iCheatButtonIDOrange;
		protected int iCheatButtonIDWhite;
		protected int iCheatButtonIDYellow;
		/// <summary>
		/// Counts reels, not symbols, that have shown at least one bonus symbol so far in the spin.
		/// It is reset each spin and selects the landing sound.
		/// </summary>
		protected int iNumBonusSymbolsLanded;
		/// <summary>
		/// Set by GetNumberOfFreeSpinsAwarded or GetNumberOfRetriggerSpinsAwarded. It is then read
		/// by the countup, the transition banner text and the retrigger text, so it keeps the last
		/// award when a later call hits the default case.
		/// </summary>
		protected int iNumFreeSpinsAwarded;
        /// <summary>
        /// Latches the player's release during the free-spin intro. Once set, the touch-to-start
        /// blinking is no longer requeued and the intro can end. It is reset each spin.
        /// </summary>
        protected bool mouseButtonPressed;
		private const float _FLOAT_ZERO = 0f;
		private const float _FLOAT_ONE = 1f;
		/// <summary>
		/// 6000 is both the jackpot intro banner length and the default wait before the reel frame
		/// scales down. 1500 is the pause queued after a jackpot outro before payout.
		/// </summary>
		private const float _BANNER_INTRO_TIME = 6000f;
		private const float _BANNER_OUTRO_GAP_TIME = 1500f;
		private PhantomPoint pPoint_Mid;
		/// <summary>
		/// Scatter-only lines of the base set. The list is filled when bonus 103 starts and cleared
		/// when that bonus ends, and the credits of its lines are added to iFreeSpinWinOffset.
		/// </summary>
		private PhantomArrayList<WinningLineInfo> pList_PrepayCountupLines;
		/// <summary>
		/// Makes bonus 103 start the spoofed offset countup only once, on the first timer expiry
		/// after the bonus begins.
		/// </summary>
		private bool _bIsFirstTime;
		/// <summary>
		/// One rectangle per coordinate index 0–68. InitPreAssetVariables adds 69 placeholders so
		/// that InitCoords can ReplaceAt each index. Lookups such as At(3), At(17) and At(60)
		/// depend on that having happened.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_SpiritOfDragonAndHorseCoords = new PhantomArrayList<PhantomRect>();
		public SpiritOfDragonAndHorseSlotGame()
		{
		}
		public override PhantomSample GetIntroMusic()
		{
			return pAssetMap_SODAH.pSample_GameIntro;
		}
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string,PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The game asset map is built from the first game-specific bundle. The dictionary
			// indexer throws if that bundle name was not loaded, so this has to follow bundle
			// loading.
			pAssetMap_SODAH = new SpiritOfDragonAndHorseAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
        }
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// Shared centre point, used as the anchor for most compositions and as both reel-frame
			// scaling centres.
			pPoint_Mid = new PhantomPoint(0.5f, 0.5f);
			// The base game has 40 paylines at 2 lines per bet. The free-spin reel set sets its
			// own bet count to 80 in InitReelSet.
			m_iNumberOfPaycharts = 6;
			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = 40L;
			m_iLinesPerBet = 2L;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			pSprite_Timer = new PhantomSprite();
			pSprite_Timer_FS = new PhantomSprite();
			bCountupFreeSpinsInstantly = true;
			// The base cycle rate comes from GetPaylineCycleInterval, so it is 2367.
			SetBasePaylineCycleRate(GetPaylineCycleInterval());
			// Placeholders that InitCoords overwrites. The count has to match the 69 indices
			// copied there, or ReplaceAt would go past the list.
			for (int i = 0; i < 69; i++)
			{
				pList_SpiritOfDragonAndHorseCoords.Add(new PhantomRect(0f, 0f, 0f, 0f));
			}
            mouseButtonPressed = false;
            iNumBonusSymbolsLanded = 0;
			jackpotWon = false;
		}
		protected override void InitPaylineConfigData()
		{
			// The 40-line table feeds the base reel set and base-game lookups in
			// GetSlotSymbolPositionsForPayline. The 80-line table feeds the free-spin set and
			// free-spin lookups.
			pBasePaylineConfig = new PaylineConfigData(pAssetMap_SODAH.GetTextAssetData("PaylineConfiguration_40_Lines_SpiritOfDragonAndHorse"));
			pFreePaylineConfig = new PaylineConfigData(pAssetMap_SODAH.GetTextAssetData("PaylineConfiguration_80_Lines_SpiritOfDragonAndHorse"));
		}
		protected override void InitCoords()
		{
			base.InitCoords();
			// Entry 0 becomes the reel frame rectangle. Entry 1 keeps its x and width but starts
			// at its bottom edge with zero height: y 0.2, h 0.6 becomes y 0.8, h 0.
			PhantomRect rect = pAssetMap_SODAH.Coord_Loader.GetRect("ReelFrame");
			pList_HydraBladeCoords.ReplaceAt(0, rect.Clone());
			rect.y += rect.h;
			rect.h = 0f;
			// rect is modified between the two stores, so each store takes its own Clone.
			pList_HydraBladeCoords.ReplaceAt(1, rect.Clone());
			// Copies all 69 loaded rectangles over the placeholders. Every later indexed read of
			// this list depends on this loop.
			for (int i=0; i<69; i++)
			{
				pList_SpiritOfDragonAndHorseCoords.ReplaceAt(i, pAssetMap_SODAH.Coord_Loader.GetRect(i));
			}
			// This has to run after the coordinates are in place.
			InitScalingVariables();
		}
		public override void InitCelebrations()
		{
			// The celebration manager combines shared blade assets with this game's free-spin
			// loop. Coordinates 16 and 17 of the blade list frame the big-win meter and its
			// countup text.
			HydraBladeSlotCelebrationsHD slotCelebrationManager = new HydraBladeSlotCelebrationsHD(ShowAsCash, bCountupFreeSpinsInstantly);
			slotCelebrationManager.SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
			slotCelebrationManager.SetStingers(pAssetMap_Blade.pSamples_BladeStingers);
			slotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
			slotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
			slotCelebrationManager.SetUsingWinMeter(true);
			slotCelebrationManager.InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
			slotCelebrationManager.InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
			slotCelebrationManager.SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
			slotCelebrationManager.InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
			slotCelebrationManager.AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);
			PhantomSample[] coinSamples = pAssetMap_Blade.pSample_Coins;
			// Takes the first three coin samples as the big-win sound set.
			slotCelebrationManager.SetBigWinSounds(coinSamples[0], coinSamples[1], coinSamples[2]);
			slotCelebrationManager.InitFreeSpinSamples(pAssetMap_SODAH.pSample_FSLoop,null,null);
            slotCelebrationManager.SetFreeSpinMusicFadeInDuration(0f);
			// The manager asks this delegate whether to change the free-spin volume.
			slotCelebrationManager.CanChangeFreeSpinsVolumeDelegate = ShouldChangeBangupVolume;
            pSlotCelebrationManager = slotCelebrationManager;
        }
		private bool ShouldChangeBangupVolume()
		{
			// Changes the volume when the total win exceeds four times the total bet. A win of 500
			// on a bet of 100 gives 5 and returns true; a win of 300 gives 3 and returns false.
			if (GetTotalWinAmount() / GetTotalBetAmount(true) > 4)
				return true;
			return false;
		}
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
		}
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			// ReelFrameBG and ReelFrameFG become the two frames that
			// GetGlobalReelframeScalingSprite and GetNonGlobalScalingReelframeSprite swap between.
			// The FG frame starts hidden at fade 0.
			pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_SODAH.aeComp_ReelFrameBG, pPoint_Mid);
			pSprite_FSReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_SODAH.aeComp_ReelFrameFG, pPoint_Mid, 0f);
			pSprite_WinstackFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_SODAH.aeComp_BG_Winstack, pPoint_Mid);
			
			// The winstack frame animates from the start. UpdateGame and RenderReelPlateLayer only
			// touch it outside free spins.
			pSprite_WinstackFrame.StartAnimation();		
			pSprite_FreeSpinsAwarded = new PhantomSprite();
			pSprite_FreeSpinsAwarded.CreateFromPhantomTexture(pAssetMap_SODAH.pTexture_WinStackFreeSpinsAwarded);
			// The free-spins-awarded art, the bonus trigger text and the later infotext sprites
			// share coordinate 18. Each overlay starts at fade 0 and becomes visible only through
			// the fades queued in the transition code.
			pSprite_FreeSpinsAwarded.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(18));
			pSprite_FreeSpinsAwarded.SetFadeLevel(0f);
			
			pSprite_TouchToStart = new PhantomSprite();
			pSprite_TouchToStart.CreateFromPhantomTexture(pAssetMap_SODAH.pTexture_TouchAnyButtonToStart);
			pSprite_TouchToStart.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(20));
			pSprite_TouchToStart.SetFadeLevel(0f);

			// Text sprites start empty. Their digits are queued later by CountupFreeSpinsWon or
			// set directly in the intro and retrigger code.
			pSprite_FSAwardedText = new PhantomSprite(string.Empty, pAssetMap_SODAH.pFont_FSAwarded);
			pSprite_FSAwardedText.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(24));
			
			pSprite_BonusTriggerText = new PhantomSprite();
			pSprite_BonusTriggerText.CreateFromPhantomTexture(pAssetMap_SODAH.pTexture_WinStackBonusAwarded);
			pSprite_BonusTriggerText.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(18));
			pSprite_BonusTriggerText.SetFadeLevel(0f);
			
			pSprite_FreeSpinsAwardedBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_SODAH.aeComp_FreeSpinsAwardedBanner, pPoint_Mid, 0f);
			
			pSprite_TransitionFont = new PhantomSprite(string.Empty, pAssetMap_SODAH.pFont_AdditionalFS);
			pSprite_TransitionFont.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(67));
			pSprite_TransitionFont.SetFadeLevel(0f);
			
			pSprite_RetriggerFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_SODAH.aeComp_Banner_Retrigger, pPoint_Mid, 0f);
			
			pSprite_RetriggerText = new PhantomSprite(string.Empty, pAssetMap_SODAH.pFont_AdditionalFS);
			pSprite_RetriggerText.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(68));
			pSprite_RetriggerText.SetFadeLevel(0f);
			
			pSprite_BonusGuarantee = new PhantomSprite();
			pSprite_BonusGuarantee.CreateFromPhantomTexture(pAssetMap_Blade.pTexture_BonusGuarantee);
			pSprite_BonusGuarantee.SetMidPosition(pPoint_Mid);
			pSprite_BonusGuarantee.SetFadeLevel(0f);
			// The bonus guarantee art is centred on screen at 1.7 scale and shown only at the end
			// of free spins when bUseBonusGuarantee is set.
			pSprite_BonusGuarantee.SetScale(1.7f);
			
			pSprite_FreeReelsClipRectYCoord = new PhantomSprite();
			// Starts at the origin. InitFSClickToContinue sets its real start point before it
			// animates.
			pSprite_FreeReelsClipRectYCoord.SetMidPosition(new PhantomPoint(0f, 0f));
			
			// Both reel plates use the same background composition; the free-spin plate gets a
			// clone with a fixed tint. They are crossfaded when free spins start and end.
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_SODAH.aeComp_BackGroundBG, pPoint_Mid, 1.0f);
			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_SODAH.aeComp_BackGroundBG.Clone(), pPoint_Mid, 1.0f);
			spriteFreeSpinReelPlate.SetColor(new PhantomColor(0.8392157f, 0.45882353f, 0f, 0f));
			
			pSprite_ProgressiveMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_SODAH.aeComp_ProgressiveMetter, pPoint_Mid);
			
			// Each meter's text is limited to the width of its coordinate rect (61–63). The text
			// itself is refreshed every frame in UpdateSprites.
			pSprite_ProgressiveMeterOrangeText = new PhantomSprite(string.Empty, pAssetMap_SODAH.pFont_ProgressiveMeter_Orange);
			pSprite_ProgressiveMeterOrangeText.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(61));
			pSprite_ProgressiveMeterOrangeText.SetDrawWithinWidth(pAssetMap_SODAH.Coord_Loader.GetRect(61).w);
			
			pSprite_ProgressiveMeterWhiteText = new PhantomSprite(string.Empty, pAssetMap_SODAH.pFont_ProgressiveMeter_White);
			pSprite_ProgressiveMeterWhiteText.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(62));
			pSprite_ProgressiveMeterWhiteText.SetDrawWithinWidth(pAssetMap_SODAH.Coord_Loader.GetRect(62).w);
			
			pSprite_ProgressiveMeterYellowText = new PhantomSprite(string.Empty, pAssetMap_SODAH.pFont_ProgressiveMeter_Yellow);
			pSprite_ProgressiveMeterYellowText.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(63));
			pSprite_ProgressiveMeterYellowText.SetDrawWithinWidth(pAssetMap_SODAH.Coord_Loader.GetRect(63).w);
			
			// Each colour replaces layer 3 of the shared intro composition with its own banner
			// texture and then gives a clone to its sprite. The next colour replaces the same
			// layer again, so the clone must be taken before moving on.
			var aeJackpotAnimBannerIntroOrange = pAssetMap_SODAH.aeComp_JackpotAnimation_Banner_Intro;
			aeJackpotAnimBannerIntroOrange.ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateTextureSprite(pAssetMap_SODAH.pTexture_JakpotBanner_Orange), true);
			pSprite_OrangeJackpotAnimBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeJackpotAnimBannerIntroOrange.Clone(), pPoint_Mid, 0f);
			// The intro length is the constant, not the composition's own duration.
			fJackpotIntroAnimationDuration = _BANNER_INTRO_TIME;
			
			var aeJackpotAnimBannerIntroWhite = pAssetMap_SODAH.aeComp_JackpotAnimation_Banner_Intro;
			aeJackpotAnimBannerIntroWhite.ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateTextureSprite(pAssetMap_SODAH.pTexture_JakpotBanner_White), true);
			pSprite_WhiteJackpotAnimBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeJackpotAnimBannerIntroWhite.Clone(), pPoint_Mid, 0f);
			
			var aeJackpotAnimBannerIntroYellow = pAssetMap_SODAH.aeComp_JackpotAnimation_Banner_Intro;
			aeJackpotAnimBannerIntroYellow.ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateTextureSprite(pAssetMap_SODAH.pTexture_JakpotBanner_Yellow), true);
			pSprite_YellowJackpotAnimBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeJackpotAnimBannerIntroYellow.Clone(), pPoint_Mid, 0f);
			
			var aeJackpotAnimBannerOutroOrange = pAssetMap_SODAH.aeComp_JackpotAnimation_Banner_Outro;
			aeJackpotAnimBannerOutroOrange.ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateTextureSprite(pAssetMap_SODAH.pTexture_JakpotBanner_Orange), true);
			pSprite_OrangeJackpotAnimBannerOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeJackpotAnimBannerOutroOrange.Clone(), pPoint_Mid, 0f);
			// The outro length is read once from the composition and used for all three colours.
			fJackpotOutroAnimationDuration = aeJackpotAnimBannerOutroOrange.GetAnimationDuration();
			
			var aeJackpotAnimBannerOutroWhite = pAssetMap_SODAH.aeComp_JackpotAnimation_Banner_Outro;
			aeJackpotAnimBannerOutroWhite.ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateTextureSprite(pAssetMap_SODAH.pTexture_JakpotBanner_White), true);
			pSprite_WhiteJackpotAnimBannerOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeJackpotAnimBannerOutroWhite.Clone(), pPoint_Mid, 0f);
			
			var aeJackpotAnimBannerOutroYellow = pAssetMap_SODAH.aeComp_JackpotAnimation_Banner_Outro;
			aeJackpotAnimBannerOutroYellow.ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateTextureSprite(pAssetMap_SODAH.pTexture_JakpotBanner_Yellow), true);
			pSprite_YellowJackpotAnimBannerOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeJackpotAnimBannerOutroYellow.Clone(), pPoint_Mid, 0f);
			
			// Each colour gets its own clone of the same particle system, placed at coordinates
			// 64–66. They stay hidden until a progressive bonus of that colour starts.
			pSprite_AnimOrange = new PhantomSprite();
			pSprite_AnimOrange.CreateFromParticleSystem(pAssetMap_SODAH.particleProgressiveMeterAnim.Clone());
			pSprite_AnimOrange.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(64));

			pSprite_AnimWhite = new PhantomSprite();
			pSprite_AnimWhite.CreateFromParticleSystem(pAssetMap_SODAH.particleProgressiveMeterAnim.Clone());
			pSprite_AnimWhite.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(65));

			pSprite_AnimYellow = new PhantomSprite();
			pSprite_AnimYellow.CreateFromParticleSystem(pAssetMap_SODAH.particleProgressiveMeterAnim.Clone());
			pSprite_AnimYellow.SetMidPosition(pAssetMap_SODAH.Coord_Loader.GetMidPoint(66));

			// Four logo infotext sprites. The first sits at coordinate 19 and the rest at 18.
			// InitInfotexts reads this array, so it must run after this method.
			pSprite_LogoInfoText = new PhantomSprite[4];
			for (int i = 0; i < pSprite_LogoInfoText.Length; i++)
			{
				if (i==0)
				{
					pSprite_LogoInfoText[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_SODAH.pTexture_InfoTexts[i], pAssetMap_SODAH.Coord_Loader.GetMidPoint(19));
					continue;
				}
				pSprite_LogoInfoText[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_SODAH.pTexture_InfoTexts[i], pAssetMap_SODAH.Coord_Loader.GetMidPoint(18));
			}
			// The paychart background is hidden until HandleShowPaycharts and is drawn last in
			// RenderGameOverlay.
			pSprite_PayChartBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_SODAH.aeComp_BackGroundBG, pPoint_Mid, 0f);
		}
        public override void InitMathModel()
        {
            base.InitMathModel();
            // Symbol pays and reel probabilities are read from this model by InitSymbolLists and
            // InitReelSets, so it has to exist before either of them runs.
            mathModel = new SpiritOfDragonAndHorseMathModel();
            mathModel.SetMathLoader(pAssetMap_SODAH.Math_Loader);
            mathModel.InitMathVars();
        }
        protected override void InitSymbolLists()
        {
            // Coordinate 11 gives the base symbol size and coordinate 17 the free-spin symbol
            // size. The wild and bonus compositions clip against the same rects.
            PhantomRect resCoords = pAssetMap_SODAH.Coord_Loader.GetRect(11);
            float symWidth = resCoords.w;
            float symHeight = resCoords.h;
            PhantomRect resCoords1 = pAssetMap_SODAH.Coord_Loader.GetRect(17);
            float symWidth1 = resCoords1.w;
            float symHeight1 = resCoords1.h;
            PhantomRect rClipRect_Empty = pAssetMap_SODAH.Coord_Loader.GetRect(11);
            PhantomRect symRectFG = pAssetMap_SODAH.Coord_Loader.GetRect(17);
			pSymbols_Main = new HydraSymbol[21];
			pSymbols_Free = new HydraSymbol[44];

            HydraSymbol sym = null;
            int i = 0;
            // Base symbols 0–20 take pays from the model and ranks from iSymbolRank by the same
            // index.
            for (; i < 21;++i)
            {
                sym = new HydraSymbol(i, pAssetMap_SODAH.pAnims_BaseSymbols[i], symWidth, symHeight);
                sym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                sym.SetSymbolRank(iSymbolRank[i]);
                pSymbols_Main[i] = sym;

            }
            i = 21;
            // Free-spin symbols use IDs 21–43 in the same index space, so pays and ranks for them
            // come from the model and rank table at those indices.
            for (; i < 44; ++i)
            {
                sym = new HydraSymbol(i, pAssetMap_SODAH.pAnims_FreeSymbols[i], symWidth1, symHeight1);
                sym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                sym.SetSymbolRank(iSymbolRank[i]);
                pSymbols_Free[i] = sym;
            }
            // Slot 0 of the free array gets the last symbol built, ID 43.
            pSymbols_Free[0] = sym;
            //wilds
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Main[0].AddTallSymbolPiece(1);
            pAssetMap_SODAH.aeComp_WildBG_1.CreateRelativeClipRect(resCoords);
            pSymbols_Main[0].SetAECompAsSymbolAnimation(pAssetMap_SODAH.aeComp_WildBG_1);
            pSymbols_Main[1].SetWildBehavior(true, true);
            pSymbols_Main[1].AddTallSymbolPiece(0);
            pAssetMap_SODAH.aeComp_WildBG_2.CreateRelativeClipRect(resCoords);
            pSymbols_Main[1].SetAECompAsSymbolAnimation(pAssetMap_SODAH.aeComp_WildBG_2);

            //Bonus
            pSymbols_Main[19].SetIsScatterSymbol(true);
            pSymbols_Main[19].AddTallSymbolPiece(20);
            pSymbols_Main[19].SetIsBonusSymbol(true);
            pAssetMap_SODAH.aeComp_BonusBG_1.CreateRelativeClipRect(resCoords);
            pSymbols_Main[19].SetAECompAsSymbolAnimation(pAssetMap_SODAH.aeComp_BonusBG_1);
            pSymbols_Main[20].SetIsScatterSymbol(true);
            pSymbols_Main[20].AddTallSymbolPiece(19);
            pSymbols_Main[20].SetIsBonusSymbol(true);
            pAssetMap_SODAH.aeComp_BonusBG_2.CreateRelativeClipRect(resCoords);
            pSymbols_Main[20].SetAECompAsSymbolAnimation(pAssetMap_SODAH.aeComp_BonusBG_2);

            // Symbols 2–9 form one eight-piece tall group; each lists the other seven as pieces.
            pSymbols_Main[2].AddTallSymbolPiece(3);
            pSymbols_Main[2].AddTallSymbolPiece(4);
            pSymbols_Main[2].AddTallSymbolPiece(5);
            pSymbols_Main[2].AddTallSymbolPiece(6);
            pSymbols_Main[2].AddTallSymbolPiece(7);
            pSymbols_Main[2].AddTallSymbolPiece(8);
            pSymbols_Main[2].AddTallSymbolPiece(9);

            pSymbols_Main[3].AddTallSymbolPiece(2);
            pSymbols_Main[3].AddTallSymbolPiece(4);
            pSymbols_Main[3].AddTallSymbolPiece(5);
            pSymbols_Main[3].AddTallSymbolPiece(6);
            pSymbols_Main[3].AddTallSymbolPiece(7);
            pSymbols_Main[3].AddTallSymbolPiece(8);
            pSymbols_Main[3].AddTallSymbolPiece(9);

            pSymbols_Main[4].AddTallSymbolPiece(2);
            pSymbols_Main[4].AddTallSymbolPiece(3);
            pSymbols_Main[4].AddTallSymbolPiece(5);
            pSymbols_Main[4].AddTallSymbolPiece(6);
            pSymbols_Main[4].AddTallSymbolPiece(7);
            pSymbols_Main[4].AddTallSymbolPiece(8);
            pSymbols_Main[4].AddTallSymbolPiece(9);

            pSymbols_Main[5].AddTallSymbolPiece(2);
            pSymbols_Main[5].AddTallSymbolPiece(3);
            pSymbols_Main[5].AddTallSymbolPiece(4);
            pSymbols_Main[5].AddTallSymbolPiece(6);
            pSymbols_Main[5].AddTallSymbolPiece(7);
            pSymbols_Main[5].AddTallSymbolPiece(8);
            pSymbols_Main[5].AddTallSymbolPiece(9);

            pSymbols_Main[6].AddTallSymbolPiece(2);
            pSymbols_Main[6].AddTallSymbolPiece(3);
            pSymbols_Main[6].AddTallSymbolPiece(4);
            pSymbols_Main[6].AddTallSymbolPiece(5);
            pSymbols_Main[6].AddTallSymbolPiece(7);
            pSymbols_Main[6].AddTallSymbolPiece(8);
            pSymbols_Main[6].AddTallSymbolPiece(9);

            pSymbols_Main[7].AddTallSymbolPiece(2);
            pSymbols_Main[7].AddTallSymbolPiece(3);
            pSymbols_Main[7].AddTallSymbolPiece(4);
            pSymbols_Main[7].AddTallSymbolPiece(5);
            pSymbols_Main[7].AddTallSymbolPiece(6);
            pSymbols_Main[7].AddTallSymbolPiece(8);
            pSymbols_Main[7].AddTallSymbolPiece(9);

            pSymbols_Main[8].AddTallSymbolPiece(2);
            pSymbols_Main[8].AddTallSymbolPiece(3);
            pSymbols_Main[8].AddTallSymbolPiece(4);
            pSymbols_Main[8].AddTallSymbolPiece(5);
            pSymbols_Main[8].AddTallSymbolPiece(6);
            pSymbols_Main[8].AddTallSymbolPiece(7);
            pSymbols_Main[8].AddTallSymbolPiece(9);

            pSymbols_Main[9].AddTallSymbolPiece(2);
            pSymbols_Main[9].AddTallSymbolPiece(3);
            pSymbols_Main[9].AddTallSymbolPiece(4);
            pSymbols_Main[9].AddTallSymbolPiece(5);
            pSymbols_Main[9].AddTallSymbolPiece(6);
            pSymbols_Main[9].AddTallSymbolPiece(7);
            pSymbols_Main[9].AddTallSymbolPiece(8);


            //wilds
            pSymbols_Free[21].SetWildBehavior(true, true);
            pSymbols_Free[21].AddTallSymbolPiece(22);
            pAssetMap_SODAH.aeComp_WildFG_1.CreateRelativeClipRect(symRectFG);
            pSymbols_Free[21].SetAECompAsSymbolAnimation(pAssetMap_SODAH.aeComp_WildFG_1);
            pSymbols_Free[22].SetWildBehavior(true, true);
            pSymbols_Free[22].AddTallSymbolPiece(21);
            pAssetMap_SODAH.aeComp_WildFG_2.CreateRelativeClipRect(symRectFG);
            pSymbols_Free[22].SetAECompAsSymbolAnimation(pAssetMap_SODAH.aeComp_WildFG_2);

            //Bonus
            pSymbols_Free[42].SetIsScatterSymbol(true);
            pSymbols_Free[42].AddTallSymbolPiece(43);
            pSymbols_Free[42].SetIsBonusSymbol(true);
            pAssetMap_SODAH.aeComp_BonusFG_1.CreateRelativeClipRect(symRectFG);
            pSymbols_Free[42].SetAECompAsSymbolAnimation(pAssetMap_SODAH.aeComp_BonusFG_1);
            pSymbols_Free[43].SetIsScatterSymbol(true);
            pSymbols_Free[43].AddTallSymbolPiece(42);
            pSymbols_Free[43].SetIsBonusSymbol(true);
            pAssetMap_SODAH.aeComp_BonusFG_2.CreateRelativeClipRect(symRectFG);
            pSymbols_Free[43].SetAECompAsSymbolAnimation(pAssetMap_SODAH.aeComp_BonusFG_2);

            // Symbols 23–30 form the free-spin eight-piece group, matching base symbols 2–9.
            pSymbols_Free[23].AddTallSymbolPiece(24);
            pSymbols_Free[23].AddTallSymbolPiece(25);
            pSymbols_Free[23].AddTallSymbolPiece(26);
            pSymbols_Free[23].AddTallSymbolPiece(27);
            pSymbols_Free[23].AddTallSymbolPiece(28);
            pSymbols_Free[23].AddTallSymbolPiece(29);
            pSymbols_Free[23].AddTallSymbolPiece(30);

            pSymbols_Free[24].AddTallSymbolPiece(23);
            pSymbols_Free[24].AddTallSymbolPiece(25);
            pSymbols_Free[24].AddTallSymbolPiece(26);
            pSymbols_Free[24].AddTallSymbolPiece(27);
            pSymbols_Free[24].AddTallSymbolPiece(28);
            pSymbols_Free[24].AddTallSymbolPiece(29);
            pSymbols_Free[24].AddTallSymbolPiece(30);

            pSymbols_Free[25].AddTallSymbolPiece(23);
            pSymbols_Free[25].AddTallSymbolPiece(24);
            pSymbols_Free[25].AddTallSymbolPiece(26);
            pSymbols_Free[25].AddTallSymbolPiece(27);
            pSymbols_Free[25].AddTallSymbolPiece(28);
            pSymbols_Free[25].AddTallSymbolPiece(29);
            pSymbols_Free[25].AddTallSymbolPiece(30);

            pSymbols_Free[26].AddTallSymbolPiece(23);
            pSymbols_Free[26].AddTallSymbolPiece(24);
            pSymbols_Free[26].AddTallSymbolPiece(25);
            pSymbols_Free[26].AddTallSymbolPiece(27);
            pSymbols_Free[26].AddTallSymbolPiece(28);
            pSymbols_Free[26].AddTallSymbolPiece(29);
            pSymbols_Free[26].AddTallSymbolPiece(30);

            pSymbols_Free[27].AddTallSymbolPiece(23);
            pSymbols_Free[27].AddTallSymbolPiece(24);
            pSymbols_Free[27].AddTallSymbolPiece(25);
            pSymbols_Free[27].AddTallSymbolPiece(26);
            pSymbols_Free[27].AddTallSymbolPiece(28);
            pSymbols_Free[27].AddTallSymbolPiece(29);
            pSymbols_Free[27].AddTallSymbolPiece(30);

            pSymbols_Free[28].AddTallSymbolPiece(23);
            pSymbols_Free[28].AddTallSymbolPiece(24);
            pSymbols_Free[28].AddTallSymbolPiece(25);
            pSymbols_Free[28].AddTallSymbolPiece(26);
            pSymbols_Free[28].AddTallSymbolPiece(27);
            pSymbols_Free[28].AddTallSymbolPiece(29);
            pSymbols_Free[28].AddTallSymbolPiece(30);

            pSymbols_Free[29].AddTallSymbolPiece(23);
            pSymbols_Free[29].AddTallSymbolPiece(24);
            pSymbols_Free[29].AddTallSymbolPiece(25);
            pSymbols_Free[29].AddTallSymbolPiece(26);
            pSymbols_Free[29].AddTallSymbolPiece(27);
            pSymbols_Free[29].AddTallSymbolPiece(28);
            pSymbols_Free[29].AddTallSymbolPiece(30);

            pSymbols_Free[30].AddTallSymbolPiece(23);
            pSymbols_Free[30].AddTallSymbolPiece(24);
            pSymbols_Free[30].AddTallSymbolPiece(25);
            pSymbols_Free[30].AddTallSymbolPiece(26);
            pSymbols_Free[30].AddTallSymbolPiece(27);
            pSymbols_Free[30].AddTallSymbolPiece(28);
            pSymbols_Free[30].AddTallSymbolPiece(29);

            // Marks a fixed subset of the tall and special symbols as not adjustable, in both
            // sets.
            pSymbols_Main[2].SetIsAdjustable(false);
            pSymbols_Main[3].SetIsAdjustable(false);
            pSymbols_Main[4].SetIsAdjustable(false);
            pSymbols_Main[5].SetIsAdjustable(false);
            pSymbols_Main[6].SetIsAdjustable(false);
            pSymbols_Main[7].SetIsAdjustable(false);
            pSymbols_Main[8].SetIsAdjustable(false);
            pSymbols_Main[0].SetIsAdjustable(false);
            pSymbols_Main[19].SetIsAdjustable(false);
            pSymbols_Free[23].SetIsAdjustable(false);
            pSymbols_Free[24].SetIsAdjustable(false);
            pSymbols_Free[25].SetIsAdjustable(false);
            pSymbols_Free[26].SetIsAdjustable(false);
            pSymbols_Free[27].SetIsAdjustable(false);
            pSymbols_Free[28].SetIsAdjustable(false);
            pSymbols_Free[29].SetIsAdjustable(false);
            pSymbols_Free[21].SetIsAdjustable(false);
            pSymbols_Free[42].SetIsAdjustable(false);

            // Free symbols 31/32 and 33/34 are two-piece tall pairs.
            pSymbols_Free[31].AddTallSymbolPiece(32);
            pSymbols_Free[32].AddTallSymbolPiece(31);
            pSymbols_Free[33].AddTallSymbolPiece(34);
            pSymbols_Free[34].AddTallSymbolPiece(33);
        }
        protected override void InitReelSets()
        {
            // Set 0 must be built first because it creates pWinstack, which set 1's payline
            // renderer also receives. Each set's reel probabilities come from the math model by
            // set ID.
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pBasePaylineConfig.GetPaylineShapes(), pBasePaylineConfig.GetPaylineColors(),
                (mathModel as SpiritOfDragonAndHorseMathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pFreePaylineConfig.GetPaylineShapes(), pFreePaylineConfig.GetPaylineColors(),
                (mathModel as SpiritOfDragonAndHorseMathModel).GetReelProbsForSet(1));
        }
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Only set 0 starts active and visible; CalibrateFreeSpins and the free-spin
			// transition switch to set 1 later.
			float fStandardReelSpinSpeed = 0.004f;
			bool bTempActive = (iSetID == 0) ? true : false;
            // The base call runs with the same arguments, and then this game's own reel set is
            // built and added to pListReelSets.
            SpiritOfDragonAndHorseReelSet pReelSet = new SpiritOfDragonAndHorseReelSet(ShowAsCash);
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			// Landed events come back to HandleReelLandedEvent, which chains the stop of the next
			// reel.
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pReelSet.SetReelSetID(iSetID);
			pReelSet.SetBetPerLine(betPerLine);
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetUseConstantPaylineCycleRate(false);
			// Set 0 uses the 40-line bet count; every other set uses 80, matching the 80-line
			// free-spin table.
			if (iSetID == 0)
			{
				pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			}
			else
			{
				pReelSet.SetPaylinesBetCount(80L);
			}
			if (iSetID == 0)
			{
				// The winstack is built only with set 0 and is then shared by both sets'
				// renderers.
				PhantomArrayList<PhantomRect> pWinstackReelSlotSquares = new PhantomArrayList<PhantomRect>();
				PhantomArrayList<PhantomRect> pWinstackWinningSymbolContainers = new PhantomArrayList<PhantomRect>();
				for (int i = 0; i < 5; i++)
				{
					// Slot squares come from every fourth coordinate starting at 37 (37, 41, 45,
					// 49, 53). The winning symbol containers are 26–30.
					pWinstackReelSlotSquares.Add(pAssetMap_SODAH.Coord_Loader.GetRect(37 + i * 4));
					PhantomRect winningSymbolContainer = pAssetMap_SODAH.Coord_Loader.GetRect(26 + i);
					pWinstackWinningSymbolContainers.Add(winningSymbolContainer);
				}
				PhantomRect firstSlotRect = pAssetMap_SODAH.Coord_Loader.GetRect(37);
				pWinstack = new SpiritOfDragonAndHorseWinstack(pAssetMap_SODAH.Coord_Loader, pAssetMap_SODAH.pTexture_WinStackReelFrame,
					pAssetMap_SODAH.Coord_Loader.GetRect(36), 1.0f, ShowAsCash);
				
				pWinstack.InitGrid(pAssetMap_SODAH.pTexture_whiteBox, firstSlotRect.Clone(), pWinstackReelSlotSquares,
					4, pAssetMap_SODAH.pTilemap_MiniReelText, 1.0f, pAssetMap_SODAH.Coord_Loader.GetRect(57), 0, 1, 2);
				
				pWinstack.InitWinningSymbolArea(pWinstackWinningSymbolContainers, 1.2f, pAssetMap_SODAH.Coord_Loader.GetRect(60),
					pAssetMap_SODAH.Coord_Loader.GetRect(57));
				
				pWinstack.InitPaysArea(pAssetMap_SODAH.pFont_Lines, pAssetMap_SODAH.Coord_Loader.GetRect(22), 0.9f, pAssetMap_SODAH.pTexture_WinStackPays,
					pAssetMap_SODAH.Coord_Loader.GetRect(23));
				pWinstack.InitLineText(pAssetMap_SODAH.pFont_Lines, pList_SpiritOfDragonAndHorseCoords.At(60), 0.5f);
				
				PhantomRect rect1 = pAssetMap_SODAH.Coord_Loader.GetRect(25);
				pWinstack.InitBonusGuaranteeComponents(pAssetMap_Blade.pTexture_BonusGuarantee, rect1, 0.3f);
				
				// Gives base symbols 0–20 each a clone of its mini animation for the winstack
				// grid.
				for (int i = 0; i < 21; i++)
				{
					pWinstack.SetWinstackAnimatingTilemapForSymbol(i, pAssetMap_SODAH.pAnims_MiniSymbols[i].Clone(), i);
				}

				// All three jackpot glow texts sit at coordinate 18.
				PhantomPoint[] jackpotTextGlowPos = new PhantomPoint[3];
				jackpotTextGlowPos[0] = pAssetMap_SODAH.Coord_Loader.GetMidPoint(18);
				jackpotTextGlowPos[1] = pAssetMap_SODAH.Coord_Loader.GetMidPoint(18);
				jackpotTextGlowPos[2] = pAssetMap_SODAH.Coord_Loader.GetMidPoint(18);

                (pWinstack as SpiritOfDragonAndHorseWinstack).InitJackpotTextures(pAssetMap_SODAH.pTexture_InfoTextsJackpot, jackpotTextGlowPos);
                (pWinstack as SpiritOfDragonAndHorseWinstack).SetIsJackpotIncluded(jackpotWon);
            }
			// Five reels per set. Base reels are built with 4 rows and their own clip rect. Free
			// reels are built with 8 rows and a clip rect moved down by its own height, so they
			// start below their final place until the intro slides them up.
			for (int i = 0; i < 5; i++)
			{
				SpiritOfDragonAndHorseReel pNewReel;
				if (iSetID == 0)
				{
					pNewReel = new SpiritOfDragonAndHorseReel(i, symbols, reelProbs[i], 4, GetClipRectforReel(iSetID, i));
				}
				else
				{
					PhantomRect temp = GetClipRectforReel(iSetID, i);
					temp.y += temp.h;
					pNewReel = new SpiritOfDragonAndHorseReel(i, symbols, reelProbs[i], 8, temp);
				}
				
				pNewReel.SetReelStopSound(pAssetMap_Blade.pSample_ReelStop);
				pNewReel.SetStandardReelSpinSpeed(fStandardReelSpinSpeed);
				pNewReel.SetUseDirectSymbolSizeOption(true);
				pNewReel.SetMinimumScalePosition(pPoint_Mid);
				pReelSet.Add(pNewReel);
			}
			// These are 1/204.8 and 1/115.2, the same values SetUpPaylineRenderer computes.
			PhantomPoint resolutionOfSlotParts = new PhantomPoint(0.0048828125f, 0.008680556f);
			SpiritOfDragonAndHorseScalingPaylineRenderer pPaylineRenderer;
			PhantomPoint pPoint = new PhantomPoint(0.5f, 1f);
			// Base and free renderers differ in shadow, outline and backing textures, and their
			// delay factor is 0.3 or 0.35 of m_fPaylineCycleRate.
			if (iSetID == 0)
			{
				pPaylineRenderer = new SpiritOfDragonAndHorseScalingPaylineRenderer(GetGlobalReelframeScale, pWinstack, GetWinningSymbolMaxScale(),
					m_fPaylineCycleRate * 0.3f, pPoint, pAssetMap_SODAH.pTexture_BGSymShadow, pAssetMap_SODAH.pTexture_BGSymOutLine, 
					pAssetMap_SODAH.pTexture_BGSymShadow, resolutionOfSlotParts);
			}
			else
			{
				pPaylineRenderer = new SpiritOfDragonAndHorseScalingPaylineRenderer(GetGlobalReelframeScale, pWinstack, GetWinningSymbolMaxScale(),
					m_fPaylineCycleRate * 0.35f, pPoint, pAssetMap_SODAH.pTexture_FGSymShadow, pAssetMap_SODAH.pTexture_FGSymOutLine, 
					pAssetMap_SODAH.pTexture_FGSymBlack, resolutionOfSlotParts);
			}
			pPaylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
			// The cycle rate is 2367 with dynamic cycling, so the renderer may change it.
			pPaylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
			pPaylineRenderer.SetUsesDynamicCycleRate(true);
			pReelSet.AttachPaylineRenderer(pPaylineRenderer);
			pReelSet.SetIsActive(bTempActive);
			pReelSet.SetIsVisible(bTempActive);
			pReelSet.SetDoBroadcastLineInfo(true);

			(pReelSet as HydraReelSet).SetMathModel(mathModel as SpiritOfDragonAndHorseMathModel);
			// Sets are added in build order, so index 0 is the base set and index 1 the free set.
			// At(0) and At(1) throughout the class rely on this.
			pReelSet.Init();
			pListReelSets.Add(pReelSet);
		}
		protected override float GetWinningSymbolMaxScale()
		{
			// Winning symbols scale to at most 103% of their size.
			return 1.03f;
		}
		protected override void FadeOutIntro(float fFadeTime)
		{
			// Acts only while the intro sample is playing. It queues a fade over fFadeTime and a
			// stop when that fade ends, and clears the flag first so repeated calls queue nothing
			// more.
			float fStartTime = Time;
			if (bSampleIntroPlaying)
			{
				bSampleIntroPlaying = false;
				pSprite_IntroMusicController.QueueFadeOutSound(fStartTime, fFadeTime, m_pSampleIntro, false);
				pSprite_IntroMusicController.QueueStopSound(fStartTime + fFadeTime, m_pSampleIntro);
			}
		}
		public override float GetPaylineCycleInterval()
		{
			// A fixed interval shared by the base cycle rate, both payline renderers and
			// CalibrateNormalSpins.
			return 2367f;
		}
		public PhantomRect GetClipRectforReel(int iSetID, int iReelID)
		{
			// Base reels 0–4 clip to coordinates 6–10. Any other set ID uses 12–16. Any reel ID
			// outside 0–4 gets the unit rect (0, 0, 1, 1).
			if (iSetID == 0)
			{
				switch (iReelID)
				{
				case 0:
					return pAssetMap_SODAH.Coord_Loader.GetRect(6);
				case 1:
					return pAssetMap_SODAH.Coord_Loader.GetRect(7);
				case 2:
					return pAssetMap_SODAH.Coord_Loader.GetRect(8);
				case 3:
					return pAssetMap_SODAH.Coord_Loader.GetRect(9);
				case 4:
					return pAssetMap_SODAH.Coord_Loader.GetRect(10);
				default:
					return new PhantomRect(0f, 0f, 1f, 1f);
				}
			}
			else
			{
				switch (iReelID)
				{
				case 0:
					return pAssetMap_SODAH.Coord_Loader.GetRect(12);
				case 1:
					return pAssetMap_SODAH.Coord_Loader.GetRect(13);
				case 2:
					return pAssetMap_SODAH.Coord_Loader.GetRect(14);
				case 3:
					return pAssetMap_SODAH.Coord_Loader.GetRect(15);
				case 4:
					return pAssetMap_SODAH.Coord_Loader.GetRect(16);
				default:
					return new PhantomRect(0f, 0f, 1f, 1f);
				}
			}
		}
		public override void HandleCheatInput()
		{
			// Does nothing unless cheats are enabled in config.
			if (!PhantomGame.CONFIG_IsCheatingEnabled)
			{
				return;
			}
			// The cheat window updates within its own subregion, and the previous draw region is
			// restored afterwards.
			PhantomRect temp = DrawUtils.GetUnscaledDrawRegionRect();
			DrawUtils.SetDrawRegion(pRect_CheatSubregion);
			pCheatWindow.Update();
			DrawUtils.SetDrawRegion(temp);
			PhantomPoint mouseCoord = PhantomUtil.GetCurrentMouseCoord();
			// A release ends reel dragging. It then either awards credits still owed or, once
			// countup and spin are done, stops payline cycling.
			if (PhantomUtil.IsMouseButtonUp())
			{
				bIsCheatingReels = false;
				if (NeedToAwardRemainingCredits())
				{
					AwardRemainingCredits();
					bHaveHandledInputEvent = true;
					EndPaylineCycling();
				}
				else if (IsCountupAndSpinCompleted())
				{
					EndPaylineCycling();
				}
			}
			// A press may start dragging a reel; HandleDraggingReels decides which one.
			if (PhantomUtil.IsMouseButtonDown())
			{
				HandleDraggingReels(mouseCoord);
			}
			// Shifts by whole steps of 0.025 in screen y, and the reel moves opposite to the drag.
			// A drag of 0.06 gives 2.4, which truncates to 2 and shifts by −2. fCheatLastYPos then
			// takes the new y, so the remaining 0.01 is dropped.
			if ((bIsCheatingReels && PhantomUtil.IsMouseButtonBeingHeld()))
			{
				float fDiffY = mouseCoord.y - fCheatLastYPos;
				if ((fDiffY >= 0.025f) || (fDiffY <= -0.025f))
				{
					int iShiftAmount = (int)(fDiffY/0.025f);
					if (cheatReel[0] >= 0 && cheatReel[0] < pListReelSets.Count)
					{
						pListReelSets[cheatReel[0]].CheatShiftReel(cheatReel[1], -iShiftAmount, fCheatLastYPos);
					}
					// The dragged set uses the cheated stops. Other active sets keep their current
					// positions as cheated stops.
					for (int i = 0; i < pListReelSets.Size(); i++)
					{
						if (pListReelSets[i] != null && pListReelSets[i].GetIsActive())
						{
							if ( i == cheatReel[0] )
							{
								pListReelSets[i].SetReelsToCheat();
							}
							else
							{
								pListReelSets[i].SetReelsToCheatCurrentReelPositions();
							}
						}
					}
					fCheatLastYPos = mouseCoord.y;
					bHaveHandledInputEvent = true;
				}
			}

			// Releasing 'c' toggles celebrations. Releasing 't' toggles testing helpers when they
			// are enabled in config.
			if (PhantomUtil.GetKeyReleased() == (uint)'c')
			{
				if (pSlotCelebrationManager != null)
					pSlotCelebrationManager.SetShowCelebrations(!pSlotCelebrationManager.GetShowCelebrations());
			}
			else if(PhantomUtil.GetKeyReleased() == (uint)'t' && CONFIG_ShowTestingHelpers)
			{
				ToggleTestingHelpers();
			}
            
		}
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// Free-spin trigger stops are prepared before the custom buttons are added.
			CheatInitFreeSpinsTriggersStops();
			// Each progressive button's text colour shows its toggle state and starts off.
			pCheatWindow.AddCustomCheat("Orange Progressive", CheatOrangeProgressive, false);
			iCheatButtonIDOrange = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatButtonIDOrange, false);
			pCheatWindow.AddCustomCheat("White Progressive", CheatWhiteProgressive, false);
			iCheatButtonIDWhite = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatButtonIDWhite, false);
			pCheatWindow.AddCustomCheat("Yellow Progressive", CheatYellowProgressive, false);
			iCheatButtonIDYellow = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatButtonIDYellow, false);
			pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS, true);
		}
		private void CheatOrangeProgressive(ButtonEvent e)
		{
			// Each toggle flips its flag and recolours its button. The flag is used and cleared by
			// the next base-game pre-pay queue.
			cheatOrangeJackpot = !cheatOrangeJackpot;
			pCheatWindow.SetCheatTextColor(iCheatButtonIDOrange, cheatOrangeJackpot);
		}
		private void CheatWhiteProgressive(ButtonEvent e)
		{
			cheatWhiteJackpot = !cheatWhiteJackpot;
			pCheatWindow.SetCheatTextColor(iCheatButtonIDWhite, cheatWhiteJackpot);
		}
		private void CheatYellowProgressive(ButtonEvent e)
		{
			cheatYellowJackpot = !cheatYellowJackpot;
			pCheatWindow.SetCheatTextColor(iCheatButtonIDYellow, cheatYellowJackpot);
		}
		private void CheatInitFreeSpinsTriggersStops()
		{
			HydraReelSet pCurrentReelSet = GetReelSet(GetAppropriateReelSet());
			// Builds two trigger layouts. Layout 0 lands bonus symbol 19 on every reel and layout
			// 1 lands 42, each using a random stop from the reel set active when this runs.
			int[][][] triggerStops = HydraUtil.CreateActiveReelStops(2, 5);
			for(int i = 0; i < 2; i++)
			{
				triggerStops[i] = new int[5][];
				for ( int j = 0; j < 5; j++ )
				{
					triggerStops[i][j] = new int[1];
					triggerStops[i][j][0] = pCurrentReelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(i == 0 ? 19 : 42);
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(triggerStops);
		}
		private void CheatKillFS(ButtonEvent e)
		{
			
			// Cuts the remaining free spins down to one, so the current run ends after the next
			// spin.
			if (FreeSpinsRemain())
			{
				SetNumberOfFreeSpins(1);
			}
		}
		public override void UpdateGame()
		{
			base.UpdateGame();
			// The winstack frame animates only in the base game.
			if (!IsDoingFreeSpins)
			{
				pSprite_WinstackFrame.Update();
			}
			pSprite_ReelFrame.Update();
			pSprite_FSReelFrame.Update();
		}
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			// Requires InitInfotexts to have created pInfoText_Base.
			pInfoText_Base.Update();
		}
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
            
			// The winstack frame is drawn over the reel plate only in the base game.
			if (!IsDoingFreeSpins)
			{
				pSprite_WinstackFrame.Draw();
			}
		}
        private HydraSymbolScalingPaylineRenderer SetUpPaylineRenderer()
        {
			// Builds a plain renderer with no background or outline textures. Its delay is 0.4 of
			// the cycle interval and it does not use render ordering.
			PhantomTexture background = null;
			PhantomTexture outline = null;
			float x = 1f / 204.8f;
			float y = 1f / 115.2f;
			PhantomPoint resolutionOfSlotParts = new PhantomPoint(x, y);

			HydraSymbolScalingPaylineRenderer paylineRenderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, pWinstack, 
				GetWinningSymbolMaxScale(), GetPaylineCycleInterval() * 0.4f, pPoint_ReelframeMinCenter, background, outline, null, resolutionOfSlotParts);

            paylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
            paylineRenderer.SetUsesDynamicCycleRate(true);
			paylineRenderer.SetRenderSymbolsOrder(false);
			paylineRenderer.SetShouldAllClonedSymbolsAnimate(true);

			return paylineRenderer;
		}
		protected override void InitScalingVariables()
		{
			// Both scaling centres are the screen middle, so the reel frame scales about the
			// centre.
			pPoint_ReelframeMaxCenter = pPoint_Mid;
			pPoint_ReelframeMinCenter = pPoint_Mid;
		}
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			// The winstack, infotext and free-spin overlays are drawn before the symbols. The reel
			// frame then uses the base class's global scaling draw in the base game and a direct
			// draw of the FS frame in free spins.
			pWinstack.Draw();
			pInfoText_Base.Draw();
			pSprite_FreeSpinsAwarded.Draw();
			pSprite_TouchToStart.Draw();
			pSprite_FSAwardedText.Draw();
			pSprite_BonusTriggerText.Draw();
			if (!IsDoingFreeSpins)
			{
				DrawGlobalReelframeScalingSprite();
			}
			else
			{
				GetGlobalReelframeScalingSprite().Draw();
			}
		}
		protected override void UpdateSprites()
		{
			base.UpdateSprites();
			pSprite_Timer.Update();
			pSprite_Timer_FS.Update();
			GetNonGlobalScalingReelframeSprite().Update();
			spriteFreeSpinReelPlate.Update();
			spriteReelPlate.Update();
			pSprite_FreeSpinsAwarded.Update();
			pSprite_TouchToStart.Update();
			pSprite_FSAwardedText.Update();
			pSprite_BonusTriggerText.Update();
			pSprite_FreeSpinsAwardedBanner.Update();
			pSprite_TransitionFont.Update();
			pSprite_RetriggerFrame.Update();
			pSprite_RetriggerText.Update();
			pSprite_BonusGuarantee.Update();
			pSprite_FreeReelsClipRectYCoord.Update();
			// Applies the animated y to all four clip rects of each free-set reel every frame.
			// This needs set 1 to exist with five reels.
			for (int i = 0; i < 5; i++)
			{
				pListReelSets.At(1).GetReel(i).prClipRect.y = pSprite_FreeReelsClipRectYCoord.GetMidPosition().y;
				pListReelSets.At(1).GetReel(i).prClipRect_Stored.y = pSprite_FreeReelsClipRectYCoord.GetMidPosition().y;
				pListReelSets.At(1).GetReel(i).prSecondLayerClipRect.y = pSprite_FreeReelsClipRectYCoord.GetMidPosition().y;
				pListReelSets.At(1).GetReel(i).prSecondLayerClipRect_Stored.y = pSprite_FreeReelsClipRectYCoord.GetMidPosition().y;
			}

			pSprite_ProgressiveMeter.Update();
			// The meters show multiples of the total bet: orange 20×, white 25×, yellow 20×. A
			// total bet of 200 shows 4000, 5000 and 4000. Bet per line of 100 or more changes a
			// formatting flag.
			pSprite_ProgressiveMeterOrangeText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(20L * GetTotalBetAmount(false), true, m_iBetPerLine >= 100L, false, 1, ShowAsCash));
			pSprite_ProgressiveMeterOrangeText.Update();
			pSprite_ProgressiveMeterWhiteText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(25L * GetTotalBetAmount(false), true, m_iBetPerLine >= 100L, false, 1, ShowAsCash));
			pSprite_ProgressiveMeterWhiteText.Update();
			pSprite_ProgressiveMeterYellowText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(20L * GetTotalBetAmount(false), true, m_iBetPerLine >= 100L, false, 1, ShowAsCash));
			pSprite_ProgressiveMeterYellowText.Update();

			pSprite_OrangeJackpotAnimBannerIntro.Update();
			pSprite_WhiteJackpotAnimBannerIntro.Update();
			pSprite_YellowJackpotAnimBannerIntro.Update();

			pSprite_OrangeJackpotAnimBannerOutro.Update();
			pSprite_WhiteJackpotAnimBannerOutro.Update();
			pSprite_YellowJackpotAnimBannerOutro.Update();
			pSprite_AnimOrange.Update();
			pSprite_AnimWhite.Update();
			pSprite_AnimYellow.Update();
			pSprite_PayChartBG.Update();
		}
		public override void RenderSymbolsLayer()
		{
			SetRenderTransformForSymbolDrawing();
			// In bonus 94 the FS frame is drawn first so the base set covers it; otherwise the
			// frame covers the base set. The free set is drawn last in both cases.
			if (GetCurrentBonusID() == 94)
			{
				GetNonGlobalScalingReelframeSprite().Draw();
				pListReelSets.At(0).Render();
			}
			else
			{
				pListReelSets.At(0).Render();
				GetNonGlobalScalingReelframeSprite().Draw();
			}
			pListReelSets.At(1).Render();
		}
		public override void RenderPaylineOverlayLayer()
		{
			base.RenderPaylineOverlayLayer();
			// In bonus 97 the frame and free set are drawn again above the payline overlay.
			if (GetCurrentBonusID() == 97)
			{
				GetNonGlobalScalingReelframeSprite().Draw();
				pListReelSets.At(1).Render();
			}
		}
		public override void RenderGameOverlay()
		{
			// Draw order sets the layering, so the paychart background drawn last covers
			// everything else here.
			pSprite_FreeSpinsAwardedBanner.Draw();
			pSprite_TransitionFont.Draw();
			pSprite_RetriggerFrame.Draw();
			pSprite_RetriggerText.Draw();
			pSprite_BonusGuarantee.Draw();
			pSprite_ProgressiveMeter.Draw();
			pSprite_ProgressiveMeterOrangeText.Draw();
			pSprite_ProgressiveMeterWhiteText.Draw();
			pSprite_ProgressiveMeterYellowText.Draw();
			pSprite_OrangeJackpotAnimBannerIntro.Draw();
			pSprite_WhiteJackpotAnimBannerIntro.Draw();
			pSprite_YellowJackpotAnimBannerIntro.Draw();
			pSprite_OrangeJackpotAnimBannerOutro.Draw();
			pSprite_WhiteJackpotAnimBannerOutro.Draw();
			pSprite_YellowJackpotAnimBannerOutro.Draw();
			pSprite_AnimOrange.Draw();
			pSprite_AnimWhite.Draw();
			pSprite_AnimYellow.Draw();
			pSprite_PayChartBG.Draw();
		}
		protected override SlotEventTypes GetSlotEventToTriggerReelFrameScaledown()
		{
			// The reel frame scales down when a spin ends and up when one starts.
			return SlotEventTypes.SPIN_ENDED;
		}
		protected override SlotEventTypes GetSlotEventToTriggerReelFrameScaleup()
		{
			return SlotEventTypes.SPIN_STARTED;
		}
        /// <summary>
        /// Empty overrides: the scale events chosen above start nothing in this class.
        /// </summary>
        protected override void HandleBeginGlobalScaledown(SlotEvent se)
        {
        }
        protected override void HandleBeginGlobalScaleup(SlotEvent se)
        {
        }
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			// Each landed reel schedules the next one to stop 250 later, so reels stop one after
			// another up to reel 4.
			bool pLastReel = reelID == 4;
			if(!pLastReel)
			{
				pListReelSets.At(reelSetID).StopReel(reelID + 1, 250f);
			}
			// A reel with any bonus symbol adds one to the count. On reel 3 with fewer than two
			// counted, or reel 4 with fewer than three, three cannot be reached, so the plain stop
			// sound plays.
			if (GetNumberOfBonusSymbolsOnReel(reelSetID, reelID) > 0)
			{
                iNumBonusSymbolsLanded++;
				if(reelID == 3 && iNumBonusSymbolsLanded < 2 ||
					reelID == 4 && iNumBonusSymbolsLanded < 3)
				{
					pAssetMap_Blade.pSample_ReelStop.Play();
				}else
				{
					// Otherwise a trigger sound is chosen by count minus one: bonus on reels 0, 2
					// and 4 plays entry 2 when reel 4 lands, and five bonus reels read entry 4.
					float fStartTime = Time;
					pSprite_Timer.QueuePlaySound(fStartTime, pAssetMap_Blade.pSamples_BladeBonusTrigs[iNumBonusSymbolsLanded - 1]);
				}
			}
			else
			{
				pAssetMap_Blade.pSample_ReelStop.Play();
			}
		}
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			// In the base game the infotext hides while winning lines show;
			// ResetSpinBasedVariables turns it back on.
			if (!IsDoingFreeSpins)
			{
				pInfoText_Base.SetEnabled(false);
			}
		}
		protected override PhantomSprite GetGlobalReelframeScalingSprite()
		{
			// Outside free spins the base frame scales and the FS frame does not; during free
			// spins the roles swap. The free-spin intro runs while IsDoingFreeSpins is still
			// false, so there it scales the base frame and moves the FS frame.
			return IsDoingFreeSpins ? pSprite_FSReelFrame : pSprite_ReelFrame;
		}
		private PhantomSprite GetNonGlobalScalingReelframeSprite()
		{
			return IsDoingFreeSpins ? pSprite_ReelFrame : pSprite_FSReelFrame;
		}
		protected override float GetTimeUntilGlobalScaledownBegin()
		{
			// With three or more bonus symbols on the base set, the frame scales down after 1000;
			// otherwise it waits the full 6000 banner time.
			if (GetTotalNumberOfBonusSymbolsOnReels(0) >= 3)
			{
				return 1000f;
			}
			return _BANNER_INTRO_TIME;
		}
		/// <summary>
		/// Runs per spin. It clears the bonus tally and the click latch, fades any free-spin end
		/// sound still queued, hides the guarantee, re-enables the base infotext, stops the jackpot
		/// particles and clears the jackpot flag in the winstack.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			float fStartTime = Time;
			float fFadeoutTime = 500f;
			base.ResetSpinBasedVariables();
			mouseButtonPressed = false;
			iNumBonusSymbolsLanded = 0;
            if (!pSprite_Timer_FS.ActionsComplete())
            {
                pSprite_Timer_FS.QueueFadeOutSound(fStartTime, fFadeoutTime, pAssetMap_SODAH.pSample_FSEnd, false);
            }
            if (pWinstack != null)
			{
				pWinstack.SetBonusGuaranteeShouldAppear(false);
			}
			if (!IsDoingFreeSpins)
			{
				pInfoText_Base.SetEnabled(true);
			}
            pSprite_AnimOrange.SetFadeLevel(0f);
            pSprite_AnimWhite.SetFadeLevel(0f);
            pSprite_AnimYellow.SetFadeLevel(0f);
            pSprite_AnimOrange.StopAnimation();
            pSprite_AnimWhite.StopAnimation();
            pSprite_AnimYellow.StopAnimation();
			jackpotWon = false;
            (pWinstack as SpiritOfDragonAndHorseWinstack).SetIsJackpotIncluded(jackpotWon);
        }
		/// <summary>
		/// Fills the winstack with every dummy winning line of the active set, pays lines and
		/// scatters as asked, records the anti-cheat check, and submits the payout unless it is
		/// submitted early without insta spins.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			int iReelSetID = GetAppropriateReelSet();
			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;
			PhantomArrayList<WinningLineInfo> pRelevantWinningLines = pListReelSets.At(iReelSetID).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			if (pWinstack != null)
			{
				(pWinstack as SpiritOfDragonAndHorseWinstack).SetBetPerLine(m_iBetPerLine);
				for (int i = 0; i < pRelevantWinningLines.Size(); i++)
				{
					// Negative payline indices, which the progressive bonus lines use, produce an
					// empty position list here.
					PhantomArrayList<SlotSymbolPosition> temp = GetSlotSymbolPositionsForPayline(pRelevantWinningLines[i].paylineIndex);
					pWinstack.AddPaylineInformationForPaylineIndex(0, pRelevantWinningLines[i].paylineIndex, temp, pRelevantWinningLines[i],
						pRelevantWinningLines[i].winningSymbolCount, m_iBetPerLine);
				}
			}
			if (bDoPaylinePayouts)
			{
				DoPaylinePayouts();
			}
			if (bDoScatterPayouts)
			{
				// In the base game a spin that triggers free spins gets no scatter payout here;
				// during free spins scatters always pay here.
				if (!ShouldTriggerFSBonus() || IsDoingFreeSpins)
				{
					SetScatterPayout();
				}
			}
			if (CONFIG_AntiCheatEnabled)
			{
				valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
				this.slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
			}
			long iTotalPayout = GetTotalWinAmount();
			if (bInstaSpinsEnabled || !this.SubmitSpinEarly)
			{
				SubmitPayout(iTotalPayout, SetupPostSpinResults(iTotalPayout));
			}
			// Session stats are updated only for paid base-game spins.
			if (!IsDoingFreeSpins)
			{
				UpdateSessionStats(PaidForSpin());
			}

			if (iTotalPayout > 0L)
			{
				HandleWinningSpin(iTotalPayout);
			}
			else
			{
				HandleLosingSpin();
			}
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		protected PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex)
		{
			PhantomArrayList<SlotSymbolPosition> pList = new PhantomArrayList<SlotSymbolPosition>();
			// Maps a payline to one position per reel. Payline {1,1,2,3,3} gives (0,1), (1,1),
			// (2,2), (3,3), (4,3). It uses the base or free table depending on the mode, and
			// returns an empty list for negative indices.
			if (iPaylineIndex > -1)
			{
				int[][] paylines;
				if (!IsDoingFreeSpins)
				{
					paylines = pBasePaylineConfig.GetPaylineShapes();
				}
				else
				{
					paylines = pFreePaylineConfig.GetPaylineShapes();
				}
				int[] payline = paylines[iPaylineIndex];
				for (int i = 0; i < payline.Length; i++)
				{
					pList.Add(new SlotSymbolPosition(i, payline[i]));
				}
			}
			return pList;
		}
        /// <summary>
        /// Counts bonus symbols in rows 1 to N of one reel, counting a stacked bonus pair once. A
        /// bonus symbol counts unless the symbol in the row above lists it as a tall piece. So 19
        /// over 20 counts one, and 10 over 19 counts one.
        /// </summary>
        protected override int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
        {
            int iSymbols = 0;
			int i = 0;
            HydraSymbol pPrevSym = null;
			for (i = 1; i < pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
            {
                HydraSymbol pCurrSym = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID,i);
                if (pCurrSym.IsBonusSymbol() && pPrevSym == null)
                {
                    iSymbols++;
                }
                else if (pCurrSym.IsBonusSymbol() && !pPrevSym.SymbolIsTallSymbol(pCurrSym.GetIndex()))
                {
                    iSymbols++;
                }
                pPrevSym = pCurrSym;
            }
            return iSymbols;
        }
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// During free spins, three or more bonus symbols on the active set queue a retrigger
			// and set bHasRetriggered, which suppresses the tally and transition-out in the
			// post-pay queue.
			if (IsDoingFreeSpins || bTestFreeSpins)
			{
				if (GameDoesRetriggerFreeSpins() && GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) > 2 && !this.bTestFreeSpins)
				{
					bHasRetriggered = true;
					AddRetriggerBonusToQueue(theQueue);
				}
			}
            if (!IsDoingFreeSpins)
            {
                // Cheat jackpots pay the meter multiples (white 25×, yellow and orange 20× of the
                // total bet) and clear their flags. Without cheats, the model's prize array gives
                // multipliers in the order orange, white, yellow, and any nonzero entry queues
                // that colour.
                if(cheatOrangeJackpot || cheatWhiteJackpot || cheatYellowJackpot)
                {
                    if (cheatWhiteJackpot)
                    {
						AddWhiteProgressiveBonusToQueue(theQueue, 25L * GetTotalBetAmount(false));
						cheatWhiteJackpot = false;
						pCheatWindow.SetCheatTextColor(iCheatButtonIDWhite, cheatWhiteJackpot);
						jackpotWon = true;
					}
                    if (cheatYellowJackpot)
                    {
						AddYellowProgressiveBonusToQueue(theQueue, 20L * GetTotalBetAmount(false));
						cheatYellowJackpot = false;
						pCheatWindow.SetCheatTextColor(iCheatButtonIDYellow, cheatYellowJackpot);
						jackpotWon = true;
					}
                    if (cheatOrangeJackpot)
                    {
						AddOrangeProgressiveBonusToQueue(theQueue, 20L * GetTotalBetAmount(false));
						cheatOrangeJackpot = false;
						pCheatWindow.SetCheatTextColor(iCheatButtonIDOrange, cheatOrangeJackpot);
						jackpotWon = true;
					}
                }
                else
                {
                    // Each nonzero model entry is multiplied by the total bet: entry 1 of 50 on a
                    // bet of 40 pays 2000. Bonuses are queued white, yellow, orange in that order.
                    int[] jackpotPrizeValueArray = (mathModel as SpiritOfDragonAndHorseMathModel).GetJackpotPrizeValueArray();
                    jackpotWon = jackpotPrizeValueArray[0] != 0 || jackpotPrizeValueArray[1] != 0 || jackpotPrizeValueArray[2] != 0;
                    if (jackpotPrizeValueArray[1] != 0)
                    {
                        AddWhiteProgressiveBonusToQueue(theQueue, jackpotPrizeValueArray[1] * GetTotalBetAmount(false));
                    }
                    if (jackpotPrizeValueArray[2] != 0)
                    {
                        AddYellowProgressiveBonusToQueue(theQueue, jackpotPrizeValueArray[2] * GetTotalBetAmount(false));
                    }
                    if (jackpotPrizeValueArray[0] != 0)
                    {
                        AddOrangeProgressiveBonusToQueue(theQueue, jackpotPrizeValueArray[0] * GetTotalBetAmount(false));
                    }
                }
				(pWinstack as SpiritOfDragonAndHorseWinstack).SetIsJackpotIncluded(jackpotWon);

				// Three or more bonus symbols queue, in order, the spoofed countup, the
				// transition-in bonus 93 and the free-spins bonus. Test mode leaves out the
				// free-spins bonus.
				if (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) >= 3)
				{
					AddSpoofCountUp(theQueue);
					if (GameDoesDoTransIn())
					{
						AddTransInBonusToQueue(theQueue);
					}
					if (!this.bTestFreeSpins)
					{
						AddFreeSpinsBonusToQueue(theQueue);
					}
				}
			}
		}
		private void AddSpoofCountUp(PhantomArrayList<BonusInformation> theQueue)
		{
            // The countup bonus takes its show and transition times from the same per-ID lookups
            // as the other bonuses.
            BonusInformation bonusInfo = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(bonusInfo, BonusRoundIDs.SPOOF_COUNTUP, 0f, 0f);
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID);
			bonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
			AddBonusToQueue(bonusInfo, theQueue);
		}
		protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Bonus 93 keeps the HUD, shows no payline or triggered text and skips the payout task
			// queue. Its show time of 10 comes from GetTimeToShowTriggeredForBonus.
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.bNeedToShowTriggeredText = false;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 93;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID);
			bonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
			bonusInfo.m_bUsePayoutTaskQueue = false;
			bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInfo, theQueue);
		}
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// The tally and transition-out bonuses are queued only on the last free spin, and only
			// when that spin did not retrigger.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
			{
				if (GameDoesTallyScreenBonus())
				{
					AddTallyBonusToQueue(theQueue);
				}
				if (GameDoesDoTransOut())
				{
					AddTransOutBonusToQueue(theQueue);
				}
			}
		}
		protected override PhantomColor GetColorForBonusPaybox()
		{
			return new PhantomColor(0.98f, 0f, 0.482f);
		}
		/// <summary>
		/// Bonus IDs 93, 94 and 97 show their trigger for 10; every other ID shows it for 0, and no
		/// bonus gets a transition-out time.
		/// </summary>
		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			if (iBonusID == 93)
			{
				return 10f;
			}
            if (iBonusID == 97)
            {
                return 10f;
            }
            if (iBonusID == 94)
            {
			    return 10f;
            }
			return 0f;
		}
		protected override float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			return 0f;
		}
		/// <summary>
		/// Three, four or five bonus symbols award 10, 20 or 50 spins and store the count for the
		/// countup and banner text. Any other count returns 0 and leaves the stored count
		/// unchanged.
		/// </summary>
		protected override int GetNumberOfFreeSpinsAwarded()
		{
			switch (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()))
			{
			case 3:
                iNumFreeSpinsAwarded = 10;
				return 10;
			case 4:
                iNumFreeSpinsAwarded = 20;
                return 20;
			case 5:
                iNumFreeSpinsAwarded = 50;
                return 50;
			default:
				return 0;
			}
		}
		/// <summary>
		/// Retriggers use the same table as the first award.
		/// </summary>
		protected override int GetNumberOfRetriggerSpinsAwarded()
		{
			switch (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()))
			{
			case 3:
                iNumFreeSpinsAwarded = 10;
                return 10;
			case 4:
                iNumFreeSpinsAwarded = 20;
                return 20;
			case 5:
                iNumFreeSpinsAwarded = 50;
                return 50;
			default:
				return 0;
			}
		}
		protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			base.SetWinningLinesForBonus(pBonusInfo, iSetIDToQuery);
		}
		protected virtual void FadeToFreeSpinReelPlate(float fTime, float fDuration)
		{
			// Crossfades the plates over fDuration. It checks only the free-spin plate for null.
			if (spriteFreeSpinReelPlate != null)
			{
				spriteReelPlate.QueueFade(fTime, 1f, 0f, fDuration);
				spriteFreeSpinReelPlate.QueueFade(fTime, 0f, 1f, fDuration);
			}
		}
		public override void FadeBackToBaseReelPlate(float fDuration)
		{
			// The crossfade back is always instant, whatever duration is passed. The FS frame is
			// reset to the minimum global scale.
			base.FadeBackToBaseReelPlate(0f);
			GetNonGlobalScalingReelframeSprite().SetScale(GetGlobalScaleMin());
		}
		public override void TriggerFreeSpins()
		{
			// Starts the free spins with the count from the newest bonus on the stack. With a show
			// time of zero the state timer is zeroed and the triggered state is checked at once;
			// otherwise the triggered symbols animate first.
			m_eGameState = GameStates.SHOWING_FREE_SPINS_TRIGGERED;
			m_i64FreeSpinWinAmount = 0L;
			SetNumberOfFreeSpins(m_CurrentBonusStack.Last().iFreeSpinCount);
			InitFreeSpinsTriggered();
			if (m_CurrentBonusStack.Last().fTimeToShowTriggered > 0f)
			{
				SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].line);
			}
			else
			{
				m_fStateUpdateTimer = 0f;
				UpdateFreeSpinsTriggeredState();
			}
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsTriggered(m_CurrentBonusStack.Last().fTimeToShowTriggered,
				m_CurrentBonusStack.Last().iUniqueID, m_CurrentBonusStack.Last().bNeedToShowTriggeredText,
				m_CurrentBonusStack.Last().bNeedToShowFreeSpinsRemainText, m_CurrentBonusStack.Last().sBonusTriggerEncouragementText));
			// The state timer is restarted after the broadcast, so the show time is measured from
			// here.
			m_fPaylineChangedTimer = Time;
			m_bPaidOutThisSpin = true;
			m_iStatsFreeSpinCount = 0;
			m_fStateUpdateTimer = Time;
		}
		public override void UpdateFreeSpinsTriggeredState()
		{
			// Once the show time has passed, it clears the lines and leaves IsDoingFreeSpins
			// false. That keeps the base frame as the scaling frame until UpdateFSClickToContinue
			// switches modes.
			if (Time - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered)
			{
				m_eGameState = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;
				ClearWinningLines();
				this.IsDoingFreeSpins = false;
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted(this.iFreeSpinWinOffset));
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = Time;
			}
		}
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			// Bonus 92 cancels any pending global scale countdown.
			if (GetCurrentBonusID() == 92)
			{
				ClearGlobalScaleCountdown();
			}
		}
		public override void InitBonus()
		{
			base.InitBonus();
			// IDs 100–102 start the matching colour's progressive payout.
			if (GetCurrentBonusID() == 100)
			{
				InitOrangeProgressivePayBonus();
			}
			else if (GetCurrentBonusID() == 101)
			{
				InitWhiteProgressivePayBonus();
			}
			else if (GetCurrentBonusID() == 102)
			{
				InitYellowProgressivePayBonus();
			}
			else if (GetCurrentBonusID() == 103)
			{
				// Bonus 103 sums the base set's scatter-only winnings into iFreeSpinWinOffset and
				// shows the first of those lines on the winstack. It reads entry 0, so at least
				// one scatter line must exist.
				pList_PrepayCountupLines = pListReelSets.At(0).GetDummyScatterOnlyPaylines(GetTotalBetAmount(false), m_iBetPerLine, false);
				for (int i = 0; i < pList_PrepayCountupLines.Size(); i++)
				{
					iFreeSpinWinOffset += pList_PrepayCountupLines[i].creditsWon;
				}
				pAssetMap_Blade.pSample_Bells.Play();
				MakeWinstackVisible();
				pInfoText_Base.SetEnabled(false);
				pWinstack.SetBetPerLineForLines(m_iBetPerLine);
				pListReelSets[0].GetPaylineRenderer().CreatePayline(pList_PrepayCountupLines[0]);
				_bIsFirstTime = true;
			}
			// Every bonus also waits on the timer until 1.5 payline cycles from now.
			float fStartTime = Time;
			fStartTime += m_fPaylineCycleRate * 1.5f;
			pSprite_Timer.QueueDummyAction(fStartTime, 1f);
		}
		protected virtual void InitOrangeProgressivePayBonus()
		{
			// The bonus win is the line's credits. Only this colour's particles show.
			BonusInformation bonusInfo = m_CurrentBonusStack.Last();
			WinningLineInfo line = bonusInfo.line;
			m_i64BonusWinAmount = line.creditsWon;
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			pAssetMap_SODAH.pSample_ProgressiveHit.Play();
			pSprite_AnimOrange.SetFadeLevel(1.0f);
			pSprite_AnimOrange.QueueStartAnimation(fStartTime);
			pSprite_AnimWhite.StopAnimation();
			pSprite_AnimWhite.SetFadeLevel(0.0f);
			pSprite_AnimYellow.StopAnimation();
			pSprite_AnimYellow.SetFadeLevel(0.0f);

			// Timeline: the intro starts now. At +6000 the intro hides and stops while the outro
			// appears and starts. At +6000 plus the outro length the outro hides. The timer then
			// waits a further 1500. With a 2000 outro, payout is checked after 9500.
			pSprite_OrangeJackpotAnimBannerIntro.SetFadeLevel(1.0f);
			pSprite_OrangeJackpotAnimBannerIntro.QueueStartAnimation(fStartTime);
			pSprite_OrangeJackpotAnimBannerIntro.QueueFade(fStartTime + fJackpotIntroAnimationDuration, 0, 0);
			pSprite_OrangeJackpotAnimBannerIntro.QueueStopAnimation(fStartTime + fJackpotIntroAnimationDuration);
			pSprite_OrangeJackpotAnimBannerOutro.QueueFade(fStartTime + fJackpotIntroAnimationDuration, 1, 0);
			pSprite_OrangeJackpotAnimBannerOutro.QueueStartAnimation(fStartTime + fJackpotIntroAnimationDuration);
			pSprite_OrangeJackpotAnimBannerOutro.QueueFade(fStartTime + fJackpotIntroAnimationDuration + fJackpotOutroAnimationDuration, 0, 0);
			pSprite_OrangeJackpotAnimBannerOutro.QueueStopAnimation(fStartTime + fJackpotIntroAnimationDuration + fJackpotOutroAnimationDuration);

			// UpdateProgressivePayBonus waits on this final dummy action before payout.
			fStartTime += fJackpotIntroAnimationDuration + fJackpotOutroAnimationDuration;
			pSprite_Timer.QueueDummyAction(fStartTime, _BANNER_OUTRO_GAP_TIME);
		}
		/// <summary>
		/// Same timeline as the orange bonus, using the white sprites and particles.
		/// </summary>
		protected virtual void InitWhiteProgressivePayBonus()
		{
			BonusInformation bonusInfo = m_CurrentBonusStack.Last();
			WinningLineInfo line = bonusInfo.line;
			m_i64BonusWinAmount = line.creditsWon;
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			pAssetMap_SODAH.pSample_ProgressiveHit.Play();
			pSprite_AnimWhite.SetFadeLevel(1.0f);
			pSprite_AnimWhite.QueueStartAnimation(fStartTime);
			pSprite_AnimOrange.StopAnimation();
			pSprite_AnimOrange.SetFadeLevel(0.0f);
			pSprite_AnimYellow.StopAnimation();
			pSprite_AnimYellow.SetFadeLevel(0.0f);

			pSprite_WhiteJackpotAnimBannerIntro.SetFadeLevel(1.0f);
			pSprite_WhiteJackpotAnimBannerIntro.QueueStartAnimation(fStartTime);
			pSprite_WhiteJackpotAnimBannerIntro.QueueFade(fStartTime + fJackpotIntroAnimationDuration, 0, 0);
			pSprite_WhiteJackpotAnimBannerIntro.QueueStopAnimation(fStartTime + fJackpotIntroAnimationDuration);
			pSprite_WhiteJackpotAnimBannerOutro.QueueFade(fStartTime + fJackpotIntroAnimationDuration, 1, 0);
			pSprite_WhiteJackpotAnimBannerOutro.QueueStartAnimation(fStartTime + fJackpotIntroAnimationDuration);
			pSprite_WhiteJackpotAnimBannerOutro.QueueFade(fStartTime + fJackpotIntroAnimationDuration + fJackpotOutroAnimationDuration, 0, 0);
			pSprite_WhiteJackpotAnimBannerOutro.QueueStopAnimation(fStartTime + fJackpotIntroAnimationDuration + fJackpotOutroAnimationDuration);

			fStartTime += fJackpotIntroAnimationDuration + fJackpotOutroAnimationDuration;
			pSprite_Timer.QueueDummyAction(fStartTime, _BANNER_OUTRO_GAP_TIME);
		}
		/// <summary>
		/// Same timeline as the orange bonus, using the yellow sprites and particles.
		/// </summary>
		protected virtual void InitYellowProgressivePayBonus()
		{
			BonusInformation bonusInfo = m_CurrentBonusStack.Last();
			WinningLineInfo line = bonusInfo.line;
			m_i64BonusWinAmount = line.creditsWon;
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			pAssetMap_SODAH.pSample_ProgressiveHit.Play();
			pSprite_AnimYellow.SetFadeLevel(1.0f);
			pSprite_AnimYellow.QueueStartAnimation(fStartTime);
			pSprite_AnimOrange.StopAnimation();
			pSprite_AnimOrange.SetFadeLevel(0.0f);
			pSprite_AnimWhite.StopAnimation();
			pSprite_AnimWhite.SetFadeLevel(0.0f);

			pSprite_YellowJackpotAnimBannerIntro.SetFadeLevel(1.0f);
			pSprite_YellowJackpotAnimBannerIntro.QueueStartAnimation(fStartTime);
			pSprite_YellowJackpotAnimBannerIntro.QueueFade(fStartTime + fJackpotIntroAnimationDuration, 0, 0);
			pSprite_YellowJackpotAnimBannerIntro.QueueStopAnimation(fStartTime + fJackpotIntroAnimationDuration);
			pSprite_YellowJackpotAnimBannerOutro.QueueFade(fStartTime + fJackpotIntroAnimationDuration, 1, 0);
			pSprite_YellowJackpotAnimBannerOutro.QueueStartAnimation(fStartTime + fJackpotIntroAnimationDuration);
			pSprite_YellowJackpotAnimBannerOutro.QueueFade(fStartTime + fJackpotIntroAnimationDuration + fJackpotOutroAnimationDuration, 0, 0);
			pSprite_YellowJackpotAnimBannerOutro.QueueStopAnimation(fStartTime + fJackpotIntroAnimationDuration + fJackpotOutroAnimationDuration);

			fStartTime += fJackpotIntroAnimationDuration + fJackpotOutroAnimationDuration;
			pSprite_Timer.QueueDummyAction(fStartTime, _BANNER_OUTRO_GAP_TIME);
		}
		protected virtual void AddOrangeProgressiveBonusToQueue(PhantomArrayList<BonusInformation> theQueue, long jackpotPrize)
		{
			// Orange is ID 100 with payline index −3; white and yellow use 101/−1 and 102/−2. The
			// negative index marks the line as not a real payline. A clone of the line is also
			// added to the active reel set's winning lines.
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 100;
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.fTimeToShowTriggered = 0f;
			bonusInfo.fTimeToTransitionOutOf = 0f;
			bonusInfo.m_bUsePayoutTaskQueue = true;
			bonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			bonusInfo.line.creditsWon = jackpotPrize;
			bonusInfo.line.paylineIndex = -3;
			bonusInfo.line.text = "Orange Jackpot Pays " + HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, m_iBetPerLine >= 100L, true, 1, ShowAsCash);
			AddBonusToQueue(bonusInfo, theQueue);
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(bonusInfo.line.Clone());
		}
		protected virtual void AddWhiteProgressiveBonusToQueue(PhantomArrayList<BonusInformation> theQueue, long jackpotPrize)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 101;
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.m_bUsePayoutTaskQueue = true;
            bonusInfo.line.winningLineType = WinningLineTypes.BONUS;
            bonusInfo.line.creditsWon = jackpotPrize;
            bonusInfo.line.paylineIndex = -1;
			bonusInfo.line.text = "White Jackpot Pays " + HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, m_iBetPerLine >= 100L, true, 1, ShowAsCash);
            AddBonusToQueue(bonusInfo, theQueue);
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(bonusInfo.line.Clone());
		}
		protected virtual void AddYellowProgressiveBonusToQueue(PhantomArrayList<BonusInformation> theQueue, long jackpotPrize)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 102;
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.fTimeToShowTriggered = 0f;
			bonusInfo.fTimeToTransitionOutOf = 0f;
			bonusInfo.m_bUsePayoutTaskQueue = true;
			bonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			bonusInfo.line.creditsWon = jackpotPrize;
			bonusInfo.line.paylineIndex = -2;
			bonusInfo.line.text = "Yellow Jackpot Pays " + HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, m_iBetPerLine >= 100L, true, 1, ShowAsCash);
			AddBonusToQueue(bonusInfo, theQueue);
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(bonusInfo.line.Clone());
		}
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			// Progressive bonuses only wait for their timer before payout checks.
			if (GetCurrentBonusID() == 100 || GetCurrentBonusID() == 101 || GetCurrentBonusID() == 102)
			{
				UpdateProgressivePayBonus();
			}
			else if (GetCurrentBonusID() == 103)
			{
                float fTime = PhantomUtil.PhantomGetTimeMS();
				pSlotCelebrationManager.UpdateAccumulator();
				// While the win meter is still adjusting, the first scatter line is rebroadcast
				// and redrawn once every 1.5 payline cycles.
				if (pSprite_Timer.ActionsComplete() && pSlotCelebrationManager.IsWinAmountAdjusting())
				{
					SlotEventShowWinningLine pEventToBroadcast = new SlotEventShowWinningLine(pList_PrepayCountupLines, 0, false);
					SlotEventDispatcher.Broadcast(pEventToBroadcast);
					WinningLineInfo line = pList_PrepayCountupLines[0];
					pListReelSets.At(0).CreatePayline(line);
					pSprite_Timer.QueueDummyAction(fTime, m_fPaylineCycleRate * 1.5f);
				}
				else if (pSprite_Timer.ActionsComplete() && _bIsFirstTime)
				{
					_bIsFirstTime = false;
					(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).DoSpoofFreeSpinOffsetCountup(iFreeSpinWinOffset, GetTotalBetAmount(true), fTime);
				}
				else if (pSprite_Timer.ActionsComplete() && !pSlotCelebrationManager.IsWinAmountAdjusting() || PhantomUtil.IsMouseButtonUp())
				{
					m_CurrentBonusStack.Last().fTimeToShowTriggered = 0f;
					(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).StopSpoofFreeSpinOffsetCountup();
					pList_PrepayCountupLines.Clear();
					MakeWinstackInvisible();
					ClearWinningLines();
					CheckPayoutStatus();
				}
			}
		}
		protected virtual void UpdateProgressivePayBonus()
		{
			// Moves on once the last queued dummy action has finished.
			if (pSprite_Timer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		protected override void InitFSTransIn()
		{
			// Hides the jackpot particles and records the free-spin win offset first.
			base.InitFSTransIn();
			float fStartTime = Time;
			pSprite_AnimOrange.SetFadeLevel(0.0f);
			pSprite_AnimWhite.SetFadeLevel(0.0f);
			pSprite_AnimYellow.SetFadeLevel(0.0f);
			pSprite_AnimOrange.StopAnimation();
			pSprite_AnimWhite.StopAnimation();
			pSprite_AnimYellow.StopAnimation();
			SetFreeSpinWinOffset();
			// Timeline: the trigger text shows from 0 to 3000. The awarded art and number fade in
			// at 3100. The countup starts at 3200, and the timer waits until it ends.
			pSprite_BonusTriggerText.QueueFade(fStartTime, 0f, 1f, 150f);
			fStartTime += 3000f;
			pSprite_BonusTriggerText.QueueFade(fStartTime, 1f, 0f, 150f);
			fStartTime += 100f;
			pSprite_FreeSpinsAwarded.QueueFade(fStartTime, 0f, 1f, 150f);
			pSprite_FSAwardedText.QueueFade(fStartTime, 0f, 1f, 150f);
			fStartTime += 100;
			fStartTime = CountupFreeSpinsWon(fStartTime);
            pSprite_Timer.QueueDummyAction(fStartTime, 1f);
        }
		protected override void UpdateFSTransIn()
		{
			base.UpdateFSTransIn();
			float fStartTime = Time;
			// Once the countup is done and no click has been seen, the touch-to-start prompt
			// blinks in a 1500 cycle: on at 0, off at 1250, idle to 1500, then requeued.
			if (pSprite_TouchToStart.ActionsComplete() && !mouseButtonPressed && pSprite_Timer.ActionsComplete())
			{
				pSprite_TouchToStart.QueueFade(fStartTime, 0f, 1f, 150f);
				fStartTime += 1250;
				pSprite_TouchToStart.QueueFade(fStartTime, 1f, 0f, 150f);
				fStartTime += 250;
				pSprite_TouchToStart.QueueDummyAction(fStartTime, 1f);
			}
			if (pSprite_Timer.ActionsComplete())
			{
				// A release, or insta spins, latches the click. The step ends when the reel
				// frame's queued actions are finished too.
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					mouseButtonPressed = true;
				}
				if (mouseButtonPressed && GetGlobalReelframeScalingSprite().ActionsComplete())
				{
					CheckPayoutStatus();
				}
			}
		}
		/// <summary>
		/// Queues digits 1 to N on the awarded text and returns the end time. Ten spins tick every
		/// 125 with a sound on each. Twenty tick every 62.5 with a sound on even counts. Fifty tick
		/// every 25 with a sound every sixth count. All three take 1250. Above fifty, ticks are
		/// every 25 without sound.
		/// </summary>
		protected float CountupFreeSpinsWon(float fTime)
		{
			int i;
            int iFreq10 = 0;
            int iFreq20 = 1;
            int iFreq50 = 2;
            int iFreqMax = 3;
            bool[] iFreqLoops = new bool[4];
            float iTickRates;

            if (iNumFreeSpinsAwarded <= 10)
            {
                iTickRates = 125f;
                iFreqLoops[iFreq10] = true;
            }
            else if (iNumFreeSpinsAwarded <= 20)
            {
                iTickRates = 62.5f;
                iFreqLoops[iFreq50] = true;
            }
            else if (iNumFreeSpinsAwarded <= 50)
            {
                iTickRates = 25f;
                iFreqLoops[iFreqMax] = true;
            }
            else
            {
                iTickRates = 25f;
            }

            // fTime advances after each digit, so the returned time is the start plus N ticks.
            for (i = 1; i <= iNumFreeSpinsAwarded; fTime += iTickRates, i++)
            {
                pSprite_FSAwardedText.QueueChangeText(fTime, i.ToString());
                if (iFreqLoops[iFreq10])
                {
                    pSprite_FSAwardedText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
                }
                else if (iFreqLoops[iFreq20] || iFreqLoops[iFreq50])
                {
                    if (i % 2 == 0)
                    {
                        pSprite_FSAwardedText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
                    }
                }
                else if (iFreqLoops[iFreqMax] && i % 6 == 0)
                {
                    pSprite_FSAwardedText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
                }
            }
            return fTime;
		}
		protected override void InitFSClickToContinue()
		{
			base.InitFSClickToContinue();
			float fStartTime = Time;
            // The intro sample plays, its last 200 fade out, and Timer_FS finishes at that point
            // so the loop music can start.
            float fWaitingTime = pAssetMap_SODAH.pSample_FSIntro.GetSampleLength() - 200f;
			pSprite_Timer.QueuePlaySound(fStartTime, pAssetMap_SODAH.pSample_FSIntro);
			pSprite_Timer.QueueFadeOutSound(fStartTime + fWaitingTime, 200f, pAssetMap_SODAH.pSample_FSIntro, false);
            pSprite_Timer_FS.QueueDummyAction(fStartTime, fWaitingTime);
            MakeWinstackInvisible();
			pSprite_WinstackFrame.QueueFade(fStartTime, 1f, 0f, 250f);
			pSprite_TouchToStart.ClearActionsQueue();
			pSprite_TouchToStart.QueueFade(fStartTime, 1f, 0f, 250f);
			pSprite_FreeSpinsAwarded.QueueFade(fStartTime, 1f, 0f, 250f);
			pSprite_FSAwardedText.QueueFade(fStartTime, 1f, 0f, 250f);
			// The free set is randomised and shown. The base frame scales to 0.5 over 2000.
			pListReelSets.At(1).RandomizeReels();
			pListReelSets.At(1).SetIsVisible(true);
			(pListReelSets.At(1) as SpiritOfDragonAndHorseReelSet).SetIsDoingTransinAnimation(true);
			GetGlobalReelframeScalingSprite().QueueScale(fStartTime, GetGlobalReelframeScale(), 0.5f, 2000f);
			// From +1000 the FS frame rises from just below the screen to coordinate 3's centre
			// over 2000. The clip-rect driver moves from slightly lower to coordinate 17's y, so
			// the free reels rise with it.
			fStartTime += 1000f;
			PhantomRect defaultReelPlateRect = DrawUtils.GetUnscaledDrawRegionRect().Clone();
			defaultReelPlateRect.y += defaultReelPlateRect.h;
			PhantomRect lowerFGReelRect = pList_SpiritOfDragonAndHorseCoords.At(3).Clone();
			lowerFGReelRect.y = defaultReelPlateRect.y;
			GetNonGlobalScalingReelframeSprite().SetMidPosition(lowerFGReelRect.Center());
			GetNonGlobalScalingReelframeSprite().SetFadeLevel(1f);
			GetNonGlobalScalingReelframeSprite().QueueMoveFromCurrentPosition(fStartTime, pList_SpiritOfDragonAndHorseCoords.At(3).Center(), 2000f);
			defaultReelPlateRect.y += 0.013888889f;
			pSprite_FreeReelsClipRectYCoord.SetMidPosition(new PhantomPoint(pList_SpiritOfDragonAndHorseCoords.At(17).x, defaultReelPlateRect.y));
			pSprite_FreeReelsClipRectYCoord.QueueMoveFromCurrentPosition(fStartTime, new PhantomPoint(pAssetMap_SODAH.Coord_Loader.GetRect(17).x, pList_SpiritOfDragonAndHorseCoords.At(17).y), 2000);
			// At +2000 the plates crossfade over 1000. At +3000 the spin count and awarded banner
			// fade in, and they fade out at +8000.
			fStartTime += 1000f;
			spriteFreeSpinReelPlate.QueueFade(fStartTime, 0f, 1f, 1000f);
			spriteReelPlate.QueueFade(fStartTime, 1f, 0f, 1000f);
			fStartTime += 1000f;
			pSprite_TransitionFont.SetText(iNumFreeSpinsAwarded.ToString());
			pSprite_TransitionFont.QueueFade(fStartTime, 1f, 500f);
			pSprite_FreeSpinsAwardedBanner.QueueFade(fStartTime, 1f, 500f);
			fStartTime += 5000f;
			pSprite_TransitionFont.QueueFade(fStartTime, 0f, 50f);
			pSprite_FreeSpinsAwardedBanner.QueueFade(fStartTime, 0f, 50f);
		}
		protected override void UpdateFSClickToContinue()
		{
			base.UpdateFSClickToContinue();
            // Free-spin music starts once Timer_FS reaches the end of the intro sample.
            if (pSprite_Timer_FS.ActionsComplete())
            {
                pSlotCelebrationManager.StartFreeSpinMusic();
            }
            // The intro ends when the banner finishes. Set 1 becomes active, free-spin mode
            // begins, the now non-scaling base frame is hidden and payout continues.
            if (pSprite_FreeSpinsAwardedBanner.ActionsComplete())
			{
				CalibrateFreeSpins();
				(pListReelSets.At(1) as SpiritOfDragonAndHorseReelSet).SetIsDoingTransinAnimation(false);
				this.IsDoingFreeSpins = true;
				GetNonGlobalScalingReelframeSprite().SetFadeLevel(0f);
				CheckPayoutStatus();
			}
		}
		public override void TransitionOutOfFreeSpins()
		{
			// Starts the timed return to the base game. UpdateTransitionOutOfFreeSpinMode finishes
			// it.
			m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
			ResetFreeSpinSpecificVariables();
			ClearWinningLines();
			m_fStateUpdateTimer = Time;
			if (CONFIG_AntiCheatEnabled)
			{
				valueTracker_FreeSpins.RemoveTrackedValue(freeSpinsTrackerHandle);
			}
		}
		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			float fTime = Time;
			float fTransitionDuration = GetTransitionOutOfFreeSpinModeDuration();
			// After the transition duration, the free-spin music stops and the end sample plays,
			// base frames and plates come back, set 0 becomes active again, and the winstack
			// reappears.
			if (Time - m_fStateUpdateTimer > fTransitionDuration)
			{
				this.IsDoingFreeSpins = false;
				pSlotCelebrationManager.StopFreeSpinMusic(10f);
				pSprite_Timer_FS.ClearActionsQueue();
				pSprite_Timer_FS.QueuePlaySound(fTime, pAssetMap_SODAH.pSample_FSEnd);
				pSprite_Timer_FS.QueueDummyAction(fTime, pAssetMap_SODAH.pSample_FSEnd.GetSampleLength());
				GetGlobalReelframeScalingSprite().SetFadeLevel(1f);
				GetNonGlobalScalingReelframeSprite().SetFadeLevel(0f);
				GetGlobalReelframeScalingSprite().SetScale(GetGlobalScaleMin());
				pListReelSets.At(1).SetIsVisible(false);
				pListReelSets.At(1).SetIsActive(false);
				pListReelSets.At(0).SetIsVisible(true);
				pListReelSets.At(0).SetIsActive(true);
				spriteFreeSpinReelPlate.QueueFade(fTime, 1f, 0f, 1000f);
				spriteReelPlate.QueueFade(fTime, 0f, 1f, 1000f);
				MakeWinstackVisible();
				pSprite_WinstackFrame.QueueFade(fTime, 0f, 1f, 1000f);
				fTime += 1000f;
				// When the guarantee applies, its art shows for 3000 with a sound, and the
				// winstack is told whether to show it.
				if (bUseBonusGuarantee)
				{
					pSprite_BonusGuarantee.SetFadeLevel(1f);
					pAssetMap_Blade.pSample_BonusGuarantee.Play();
					pSprite_BonusGuarantee.QueueFade(Time + 3000f, 0f, 100f);
				}
				pWinstack.SetBonusGuaranteeShouldAppear(bUseBonusGuarantee);
				AdjustFreeSpinStats();
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));
				ClearWinningLines();
				CalibrateNormalSpins();
                // Replaces the current winning line with the first scatter-only line, keeping the
                // old line's credits and text and typing it as a bonus, so the winstack shows the
                // free-spin total. Both lists are read at index 0, so each must hold a line.
                int iReelSetID = GetAppropriateReelSet();
                PhantomArrayList<WinningLineInfo> pNewWinningLines = (pListReelSets.At(iReelSetID) as SpiritOfDragonAndHorseReelSet).GetDummyScatterOnlyPaylines
					(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
                PhantomArrayList<WinningLineInfo> oldLines = pListReelSets.At(iReelSetID).GetCurrentWinningLines();
                WinningLineInfo line = oldLines[0].Clone();
                WinningLineInfo newLine = pNewWinningLines[0];
                pListReelSets.At(iReelSetID).ClearWinningLines();
                newLine.creditsWon = line.creditsWon;
                newLine.text = line.text;
                newLine.winningLineType = WinningLineTypes.BONUS;
                pListReelSets.At(iReelSetID).AddWinningLine(newLine);
                if (pWinstack != null)
                {
                    pWinstack.SetBonusToDisplay(newLine);
                }
                pSlotCelebrationManager.ResetWinAmount();
				ClearFreeSpinWinOffset();
				m_bPaidOutThisSpin = false;
				CheckPayoutStatus();
			}
		}
        protected override void InitFSRetrigger()
        {
            base.InitFSRetrigger();
			// The retrigger frame and count show for 3000 and then fade out. UpdateFSRetrigger
			// waits on the text's actions.
			float fStartTime = Time;
			pSprite_RetriggerFrame.QueueFade(fStartTime, 1f, 250f);
			pSprite_RetriggerText.SetText(iNumFreeSpinsAwarded.ToString());
			pSprite_RetriggerText.QueueFade(fStartTime, 1f, 250f);
			fStartTime += 3000f;
			pSprite_RetriggerFrame.QueueFade(fStartTime, 0f, 250f);
			pSprite_RetriggerText.QueueFade(fStartTime, 0f, 250f);
		}
        protected override void UpdateFSRetrigger()
        {
			if (pSprite_RetriggerText.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
        protected override void InitFSTransOut()
        {
			// The guarantee applies when free-spin winnings plus the offset are below ten times
			// the total bet. A bet of 80 sets the limit at 800, so 500 plus 100 qualifies.
			bUseBonusGuarantee = (m_i64FreeSpinWinAmount + iFreeSpinWinOffset) < (10L * GetTotalBetAmount(false));
			float fStartTime = Time;
			// The timer's dummy action makes UpdateFSTransOut wait 500 before payout.
			fStartTime += 500f;
			pSprite_Timer.QueueDummyAction(fStartTime, 0f);
		}
        protected override void UpdateFSTransOut()
        {
            if (pSprite_Timer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        public override void CalibrateFreeSpins()
		{
			// Swaps the active and visible reel sets to the free set and shows only the FS frame.
			pListReelSets.At(0).SetIsActive(false);
			pListReelSets.At(0).SetIsVisible(false);
			pListReelSets.At(1).SetIsActive(true);
			pListReelSets.At(1).SetIsVisible(true);
			pSprite_FSReelFrame.SetFadeLevel(1f);
			pSprite_ReelFrame.SetFadeLevel(0f);
		}
		public override void CalibrateNormalSpins()
		{
			// Resets the scaling frame to full size and shows the base frame before the base class
			// runs. Afterwards the winstack returns and set 0 resumes cycling at 2367.
			GetGlobalReelframeScalingSprite().SetScale(1f);
			pSprite_FSReelFrame.SetFadeLevel(0f);
			pSprite_ReelFrame.SetFadeLevel(1f);
			base.CalibrateNormalSpins();
			MakeWinstackVisible();
			pListReelSets[0].SetPaylinesToCycle(GetPaylineCycleInterval());
		}
		protected override bool GameDoesClickToContinue()
		{
			return true;
		}
		protected override bool GameDoesRetriggerFreeSpins()
		{
			return true;
		}
		protected override bool GameDoesDoTransIn()
		{
			return true;
		}
		protected override bool GameDoesDoTransOut()
		{
			return true;
		}
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}
		public override void InitPaycharts()
		{
			// The on-demand paychart is drawn in coordinate 1 of the game's asset map.
			base.InitPaycharts();
			(m_pPaychartObject as HydraOnDemandPaychart).SetPayglassDrawRect(this.pAssetMap_SODAH.Coord_Loader.GetRect(1));
		}
		public override void HandleShowPaycharts(SlotEvent e)
		{
			// Paychart navigation plays entry 1 of each help sound, and the background shows until
			// the player returns to the game.
			pSprite_PayChartBG.SetFadeLevel(1f);
		}
		public override void HandleNextPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpNext[1].Play();
		}
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
			pSprite_PayChartBG.SetFadeLevel(0f);
		}
		public override bool CollectablesEnabled()
		{
			return true;
		}
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			// Both reel sets give 20 feature points. Only the free set is tied to a bonus ID, 92.
			int iBaseFeaturePoints = 20;
			int iFreeSpinFeaturePoints = 20;
			collectableInfo.SetReelSetInfo(0, iBaseFeaturePoints, -1);
			collectableInfo.SetReelSetInfo(1, iFreeSpinFeaturePoints, 92);
		}
		public override void InitInfotexts()
		{
			// The infotext checks for updates on each spin start and rotates through the four logo
			// sprites built in InitPhantomSprites.
			pInfoText_Base = new HydraInfotext(0, 3);
			pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			for (int i = 0; i < pSprite_LogoInfoText.Length; i++)
			{
				pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprite_LogoInfoText[i], ShowInfotext, HideInfotext);
			}
		}
		/// <summary>
		/// Fades in over 150 and reports 200 as its duration, leaving a gap of 50 after the fade.
		/// </summary>
		public float ShowInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fTime = fStartTime;
			pSprite.QueueFade(fTime, 0f, 1f, 150f);
			fTime += 200f;
			return fTime - fStartTime;
		}
		public float HideInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fTime = fStartTime;
			// Drops any pending fades before fading out over 400, so a hide interrupts a show in
			// progress.
			pSprite.ClearActionsQueue();
			pSprite.QueueFade(fTime, 1f, 0f, 400f);
			fTime += 400f;
			return fTime - fStartTime;
		}
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
			// Adds the offset to the free-spin win amount on every call, before the base class
			// handles the line.
			m_i64FreeSpinWinAmount += iFreeSpinWinOffset;
            base.AddFreeSpinWinInfoToRelevantPaylineList(line);
        }
    }
}
