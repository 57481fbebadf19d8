/*
 * Runs a five-reel, three-row slot game on top of HydraReelSlotGame. It loads a dedicated asset
 * bundle and a 37-entry coordinate list, places every overlay sprite from those coordinates,
 * builds the reel set and the celebration manager, and each frame renders the win, pay-detail and
 * progressive meters. A spin passes through HandleReelLandedEvent, which chains the reel stops and
 * counts landed bonus symbols. It then passes through the pre-pay and post-pay queue builders,
 * which enqueue free-spin, retrigger, tally, clear-lines and progressive bonuses under numeric
 * IDs. InitBonus and UpdateBonus dispatch on those same IDs, and each bonus ends by calling
 * CheckPayoutStatus. Subclasses turn features on through virtual flags such as
 * DoesGameHaveProgressivePayout and DoesGameSpoofFreeSpinWinOffsetCountup.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	/// <summary>
	/// IsSymbolEligibleForProgressive throws unless it is overridden. Any subclass that returns
	/// true from DoesGameHaveProgressivePayout must therefore override it, and must also override
	/// GetProgressiveAwardLevelFromSymbolIndex so it returns a level from 0 to 2 that can index the
	/// three progressive arrays.
	/// </summary>
	public abstract class HydraRoyalSeriesSlotGameHD:HydraReelSlotGame
	{
		/// <summary>
		/// Created in InitAssetBundles. Every Init method below reads textures, fonts, sounds or
		/// the coordinate loader from it, so it must be assigned before any of them run.
		/// </summary>
		protected HydraRoyalSeriesAssetMapHD assetMap_RoyalSeries;
		/// <summary>
		/// Filled by GetHandlerFunctionForReelSet. Only reel set 0 assigns a new delegate, so any
		/// other ID gets back whatever was stored last.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;

		/// <summary>
		/// The reel and row counts drive the reel-building loop, the bonus-symbol scans and the
		/// background-cell grid. The chained stop in HandleReelLandedEvent treats iNumberOfReels -
		/// 1 as the last reel.
		/// </summary>
		protected int iNumberOfReels=5;
		protected int iNumberOfRows=3;
		/// <summary>
		/// Counts bonus symbols landed so far in this spin. It is reset in ResetSpinBasedVariables
		/// and InitFreeSpinsTriggered. It both gates the landing check and picks which landing
		/// sound plays.
		/// </summary>
		protected int iNumberOfBonusSymbolsLanded;
		/// <summary>
		/// Set when a retrigger bonus is queued during free spins, so that
		/// AddPostPayBonusRoundsToQueue skips the end-of-free-spins tally on that spin. Cleared at
		/// every spin reset.
		/// </summary>
		protected bool bHasRetriggered;
		/// <summary>
		/// Current phase of the blinking click-to-continue prompt in UpdateFSClickToContinue. True
		/// means the prompt is the visible sprite and the awarded count is hidden.
		/// </summary>
		protected bool bIsDisplayingTouchToStart;
		/// <summary>
		/// Flipped on each ResetSpinBasedVariables call, so the progressive meters show on
		/// alternate idle spins. Forced false when free spins trigger and when the tally ends.
		/// </summary>
		protected bool bShouldDisplayProgressives;
		/// <summary>
		/// Set when the free-spin tally finishes and cleared at the next spin reset. While it is
		/// set, HandleShowWinningLine shows the initiating-spin and bonus-pay banners with amounts
		/// instead of the scatter symbol text.
		/// </summary>
		protected bool bJustTransitionedOutOfFS;
		/// <summary>
		/// Copy of iFreeSpinWinOffset taken when free spins trigger in spoof mode. It feeds the
		/// extra "Trigger pays" line and is zeroed on a base-game spin in that mode.
		/// </summary>
		protected long i64SpoofFreeSpinWinOffset;

		/// <summary>
		/// Rectangles read in InitBaseGameCoords. Indices 0 to 36 are looked up by position
		/// throughout this class, so changing the coordinate file shifts every sprite that uses
		/// them.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_RoyalBaseCoords=new PhantomArrayList<PhantomRect>();

		/// <summary>
		/// RGBA fill passed to the reel set's per-cell background sprites in InitReelSet.
		/// </summary>
		protected PhantomColor pColor_BackgroundColor=new PhantomColor(0.84313726f,
			0.90588236f,
			1f,
			1f);

		/// <summary>
		/// Updated every frame but never drawn. Its queued dummy action acts as a countdown that
		/// UpdateFSRetrigger and UpdateFSTallyBonus poll through ActionsComplete.
		/// </summary>
		protected PhantomSprite pSprite_DummyTimer=new PhantomSprite();
		/// <summary>
		/// Also never drawn. It paces each phase of the click-to-continue blink.
		/// </summary>
		protected PhantomSprite pSprite_TouchToStartTimer=new PhantomSprite();
		protected PhantomSprite pSprite_BonusPay=new PhantomSprite();
		protected PhantomSprite pSprite_BonusTriggered=new PhantomSprite();
		protected PhantomSprite pSprite_CreditsAwarded=new PhantomSprite();
		protected PhantomSprite pSprite_CreditsAwardedFont=new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinsAwarded=new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinsAwardedNumbers=new PhantomSprite();
		protected PhantomSprite pSprite_InitiatingSpin=new PhantomSprite();
		protected PhantomSprite pSprite_InfoBox=new PhantomSprite();
		protected PhantomSprite pSprite_RetriggerAwarded=new PhantomSprite();
		protected PhantomSprite pSprite_RetriggerAwardedNumbers=new PhantomSprite();
		protected PhantomSprite pSprite_ScatterPay=new PhantomSprite();
		protected PhantomSprite pSprite_TouchToStart=new PhantomSprite();
		protected PhantomSprite pSprite_TriggerPay=new PhantomSprite();
		protected PhantomSprite pSprite_WinOnLine=new PhantomSprite();
		protected PhantomSprite pSprite_WinOnLineFont=new PhantomSprite();
		protected PhantomSprite pSprite_PayDetailsCountFont=new PhantomSprite();
		protected PhantomSprite pSprite_PayDetailsSymbolFont=new PhantomSprite();
		protected PhantomSprite pSprite_PayDetailsFont=new PhantomSprite();
		protected PhantomSprite pSprite_WinFont=new PhantomSprite();
		protected PhantomSprite pSprite_WinMeter=new PhantomSprite();

		/// <summary>
		/// The progressive arrays are indexed by award level 0, 1 and 2. This is the same index
		/// that GetProgressivePayout, ResetProgressiveAwardValue and
		/// GetProgressiveAwardLevelFromWinningLineInfo use.
		/// </summary>
		protected PhantomSprite[] pSprites_ProgressiveAwardedBackgrounds=
			new PhantomSprite[3];
		protected PhantomSprite[] pSprites_ProgressiveAwardedLevel=
			new PhantomSprite[3];

		/// <summary>
		/// Per-level base amounts. GetProgressivePayout multiplies them by bet per line, and
		/// ResetProgressiveAwardValue restores them from the math model.
		/// </summary>
		protected long[] i64CurrentProgressiveValues=new long[3];
		protected PhantomSprite[] pSprites_ProgressiveMeter=new PhantomSprite[3];
		protected PhantomSprite[] pSprites_ProgressiveFonts=new PhantomSprite[3];

		protected HydraRoyalSeriesSlotGameHD()
		{
		}

		/// <summary>
		/// Loads payline shapes and colors from a named text asset in the base asset map. The
		/// progressive code later indexes the shapes as [paylineIndex][reel].
		/// </summary>
		protected override void InitPaylineConfigData()
		{
			this.pPaylineConfigData=new PaylineConfigData(this.assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_30_Lines_RoyalSeries"));
		}
		protected override void InitBaseGameCoords()
		{
			// The base coordinates are built first so that royal rect 1 can overwrite entry 0 of
			// the base list afterwards.
			base.InitBaseGameCoords();
			CoordLoader coordLoader=this.assetMap_RoyalSeries.coordLoader;
			// Loads exactly 37 rects, indices 0 to 36. Every index read elsewhere in this class
			// must stay below 37.
			for(int i=0;i<37;i++)
			{
				PhantomRect rect=coordLoader.GetNewRect(i);
				this.pList_RoyalBaseCoords.Add(rect);
			}
			this.pList_HydraBaseCoords[0]=this.pList_RoyalBaseCoords.At(1);
		}
		/// <summary>
		/// The base call runs first so that assetMap_HydraBase exists for later steps. The bundle
		/// must be present under this exact key, or the Dictionary indexer throws
		/// KeyNotFoundException.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles,int stageWidth,int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles,stageWidth,stageHeight);
			this.assetMap_RoyalSeries=new HydraRoyalSeriesAssetMapHD(pLoadedBundles["HydraRoyalSeriesHD.unity3d"],stageWidth,stageHeight);
		}
		/// <summary>
		/// Reads both the coordinate list and the royal asset map, so it depends on
		/// InitBaseGameCoords and InitAssetBundles having already run.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			this.InitializeTextureSprites();
			this.InitializeFontSprites();
			this.InitializeTilemapSprites();
		}

		private void InitializeTilemapSprites()
		{
			// Both number sprites share one tile map and start hidden. InitFSClickToContinue and
			// InitFSRetrigger later choose the visible tile through GetFreeSpinsAwardedTile.
			PhantomPoint phantomPoint=this.pList_RoyalBaseCoords.At(24).Center();
			this.SetPhantomTileMapSprite(
				this.pSprite_FreeSpinsAwardedNumbers,
				this.assetMap_RoyalSeries.pTileMap_FreeSpinsAwardedNumber,
				phantomPoint,
				0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(25).Center();
			this.SetPhantomTileMapSprite(this.pSprite_RetriggerAwardedNumbers,
				this.assetMap_RoyalSeries.pTileMap_FreeSpinsAwardedNumber,
				phantomPoint,
				0f);
		}

		private void InitializeFontSprites()
		{
			// Each text sprite is centered on its rect. Where a width is passed, the text is drawn
			// within that rect's width. The pay-detail sprites start hidden at fade 0 and are
			// shown by HandleShowWinningLine.
			PhantomFont payDetailsFont=this.GetPayDetailsFont();

			float width=this.pList_RoyalBaseCoords.At(29).w;
			PhantomPoint phantomPoint=this.pList_RoyalBaseCoords.At(29).Center();
			this.SetPhantomFontSprite(
				this.pSprite_CreditsAwardedFont,
				this.assetMap_RoyalSeries.pFont_TallyFont,
				phantomPoint,
				width);

			width=this.pList_RoyalBaseCoords.At(26).w;
			phantomPoint=this.pList_RoyalBaseCoords.At(26).Center();
			this.SetPhantomFontSprite(
				this.pSprite_PayDetailsCountFont,
				payDetailsFont,
				phantomPoint,
				width,
				0f);

			// The win-on-line number gets width 1 rather than a rect width, and starts hidden.
			phantomPoint=this.pList_RoyalBaseCoords.At(30).Center();
			this.SetPhantomFontSprite(
				this.pSprite_WinOnLineFont,
				this.assetMap_RoyalSeries.pFont_WinLineFont,
				phantomPoint,
				1f,
				0f);

			width=this.pList_RoyalBaseCoords.At(27).w;
			phantomPoint=this.pList_RoyalBaseCoords.At(27).Center();
			this.SetPhantomFontSprite(
				this.pSprite_PayDetailsSymbolFont,
				payDetailsFont,
				phantomPoint,
				width,
				0f);

			width=this.pList_RoyalBaseCoords.At(28).w;
			phantomPoint=this.pList_RoyalBaseCoords.At(28).Center();
			this.SetPhantomFontSprite(this.pSprite_PayDetailsFont,payDetailsFont,phantomPoint,width,0f);

			width=this.pList_RoyalBaseCoords.At(35).w;
			phantomPoint=this.pList_RoyalBaseCoords.At(35).Center();
			this.SetPhantomFontSprite(
				this.pSprite_WinFont,
				this.assetMap_RoyalSeries.pFont_MeterFont,
				phantomPoint,
				width);

			// The fonts for levels 0, 1 and 2 sit at rects 32, 33 and 34, and each is created as a
			// new sprite in the loop.
			Dictionary<int,PhantomPoint> progressiveFontPositions=new Dictionary<int,PhantomPoint> {
				{0,this.pList_RoyalBaseCoords.At(32).Center()},{1,this.pList_RoyalBaseCoords.At(33).Center()},
				{2,this.pList_RoyalBaseCoords.At(34).Center()}
			};

			for(int i=0;i<3;i++)
			{
				this.pSprites_ProgressiveFonts[i]=new PhantomSprite();
				this.SetPhantomFontSprite(
					this.pSprites_ProgressiveFonts[i],
					this.assetMap_RoyalSeries.pFonts_ProgressiveMeterFonts[i],
					progressiveFontPositions[i]);
			}
		}

		private void InitializeTextureSprites()
		{
			// The overlays start hidden at fade 0 except the win meter and info box, which start
			// at full fade. Trigger-pay and bonus-pay share rect 20, scatter-pay and win-on-line
			// share rect 21, and bonus-triggered and the info box share rect 13.
			PhantomPoint phantomPoint=this.pList_RoyalBaseCoords.At(36).Center();
			this.SetPhantomTextureSprite(this.pSprite_CreditsAwarded,this.assetMap_RoyalSeries.pTexture_CreditsAwarded,phantomPoint,0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(19).Center();
			this.SetPhantomTextureSprite(this.pSprite_InitiatingSpin,
				this.assetMap_RoyalSeries.pTexture_InitiatingSpinWin,
				phantomPoint,
				0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(22).Center();
			this.SetPhantomTextureSprite(this.pSprite_FreeSpinsAwarded,
				this.assetMap_RoyalSeries.pTexture_FreeSpinsAwarded,
				phantomPoint,
				0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(23).Center();
			this.SetPhantomTextureSprite(this.pSprite_RetriggerAwarded,
				this.assetMap_RoyalSeries.pTexture_RetriggerAwarded,
				phantomPoint,
				0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(21).Center();
			this.SetPhantomTextureSprite(this.pSprite_ScatterPay,
				this.assetMap_RoyalSeries.pTexture_ScatterPay,
				phantomPoint,
				0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(18).Center();
			this.SetPhantomTextureSprite(this.pSprite_TouchToStart,
				this.assetMap_RoyalSeries.pTexture_TouchToStart,
				phantomPoint,
				0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(20).Center();
			this.SetPhantomTextureSprite(this.pSprite_TriggerPay,
				this.assetMap_RoyalSeries.pTexture_TriggerPay,
				phantomPoint,
				0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(20).Center();
			this.SetPhantomTextureSprite(this.pSprite_BonusPay,
				this.assetMap_RoyalSeries.pTexture_BonusPay,
				phantomPoint,
				0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(13).Center();
			this.SetPhantomTextureSprite(this.pSprite_BonusTriggered,
				this.assetMap_RoyalSeries.pTexture_BonusTriggered,
				phantomPoint,
				0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(12).Center();
			this.SetPhantomTextureSprite(this.pSprite_WinMeter,
				this.assetMap_RoyalSeries.pTexture_Win,
				phantomPoint,
				1.0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(13).Center();
			this.SetPhantomTextureSprite(this.pSprite_InfoBox,
				this.assetMap_RoyalSeries.pTexture_InfoBox,
				phantomPoint,
				1.0f);

			phantomPoint=this.pList_RoyalBaseCoords.At(21).Center();
			this.SetPhantomTextureSprite(this.pSprite_WinOnLine,
				this.assetMap_RoyalSeries.pTexture_WinOnLine,
				phantomPoint,
				0f);

			// Maps a level index to its awarded-banner texture. The same index selects the
			// matching info-box background and meter texture.
			Dictionary<int,PhantomTexture> awardedTextures=new Dictionary<int,PhantomTexture> {
				{
					0,
					this.assetMap_RoyalSeries.pTexture_GrandProgressiveAwarded
				}, {
					1,
					this.assetMap_RoyalSeries.pTexture_MajorProgressiveAwarded
				}, {
					2,
					this.assetMap_RoyalSeries.pTexture_MinorProgressiveAwarded
				}
			};

			Dictionary<int,PhantomTexture> infoBoxTextures=new Dictionary<int,PhantomTexture> {
				{
					0,
					this.assetMap_RoyalSeries.pTexture_GrandProgressiveInfoBox
				}, {
					1,
					this.assetMap_RoyalSeries.pTexture_MajorProgressiveInfoBox
				}, {
					2,
					this.assetMap_RoyalSeries.pTexture_MinorProgressiveInfoBox
				}
			};

			// Meter positions are not in coordinate order: level 0 uses rect 10, level 1 uses rect
			// 11 and level 2 uses rect 9.
			Dictionary<int,PhantomPoint> meterPositions=new Dictionary<int,PhantomPoint> {
				{0,this.pList_RoyalBaseCoords.At(10).Center()},{1,this.pList_RoyalBaseCoords.At(11).Center()},
				{2,this.pList_RoyalBaseCoords.At(9).Center()}
			};

			for(int i=0;i<3;i++)
			{
				this.pSprites_ProgressiveAwardedLevel[i]=new PhantomSprite();
				// Every level's awarded banner sits at rect 16 and its background at rect 13, so
				// they overlap. HandleShowWinningLine hides all three before fading one in.
				PhantomPoint phantomPoint1=this.pList_RoyalBaseCoords.At(16).Center();
				this.SetPhantomTextureSprite(
					this.pSprites_ProgressiveAwardedLevel[i],
					awardedTextures[i],
					phantomPoint1,
					0f);

				this.pSprites_ProgressiveAwardedBackgrounds[i]=new PhantomSprite();
				phantomPoint1=this.pList_RoyalBaseCoords.At(13).Center();
				this.SetPhantomTextureSprite(
					this.pSprites_ProgressiveAwardedBackgrounds[i],
					infoBoxTextures[i],
					phantomPoint1,
					0f);

				this.pSprites_ProgressiveMeter[i]=new PhantomSprite();
				this.SetPhantomTextureSprite(
					this.pSprites_ProgressiveMeter[i],
					this.assetMap_RoyalSeries.pTextures_ProgressiveMeters[i],
					meterPositions[i],
					1f);
			}
		}

		/// <summary>
		/// The three helpers below each create the sprite from their source, center it on midPoint
		/// and then apply the fade level.
		/// </summary>
		private void SetPhantomTileMapSprite(PhantomSprite sprite,
			PhantomTileMap tileMap,
			PhantomPoint midPoint,
			float fadeLevl = 1f)
		{
			sprite.CreateFromTileMap(tileMap);
			sprite.SetMidPosition(midPoint);
			sprite.SetFadeLevel(fadeLevl);
		}

		private void SetPhantomFontSprite(PhantomSprite sprite,
			PhantomFont font,
			PhantomPoint midPoint,
			float width=1f,
			float fadeLevel=1f,
			string initialText="")
		{
			// initialText defaults to empty. The visible text is supplied later through SetText.
			sprite.CreateFromText(initialText,font);
			sprite.SetMidPosition(midPoint);
			sprite.SetFadeLevel(fadeLevel);
			sprite.SetDrawWithinWidth(width);
		}

		private void SetPhantomTextureSprite(PhantomSprite sprite,
			PhantomTexture texture,
			PhantomPoint? midPoint=null,
			float fadeLevel=1f)
		{
			sprite.CreateFromPhantomTexture(texture);

			// A null midPoint skips positioning and leaves the sprite wherever
			// CreateFromPhantomTexture placed it.
			if(midPoint.HasValue)
			{
				PhantomPoint valueOrDefault=midPoint.GetValueOrDefault();
				sprite.SetMidPosition(valueOrDefault);
			}

			sprite.SetFadeLevel(fadeLevel);

		}

		protected override void InitReelSet(int iSetID,long betPerLine,HydraSymbol[]  symbols,int[][]  paylines,PhantomColor[]  paylineColors,
			int[][]  reelProbs)
		{
			base.InitReelSet(iSetID,betPerLine,symbols,paylines,paylineColors,reelProbs);
			// After the base call, builds the concrete reel set. It wires the landed-event and
			// multiplier delegates, paylines, bet and the payline renderer, and uses rect 28,
			// which the pay-details font also uses, as the dashboard message rect.
			PhantomRect dashboardMessageRect=this.pList_RoyalBaseCoords.At(28);
			HydraPaylineRendererHD paylineRenderer=new HydraPaylineRendererHD(this.assetMap_HydraBase.paylineDrawable,
				this.assetMap_HydraBase.payboxDrawable);
			paylineRenderer.SetPaylineThickness(12.0f);

			// Declared as the base type but constructed as HydraRoyalSeriesReelSetHD. That is what
			// lets the cast below and the casts in the render and cycling methods succeed.
			HydraReelSet hydraRoyalSeriesReelSet=new HydraRoyalSeriesReelSetHD();
			// For set 0 this routes every reel landing to HandleReelLandedEventForMainSet.
			hydraRoyalSeriesReelSet.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForReelSet(iSetID));
			hydraRoyalSeriesReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			hydraRoyalSeriesReelSet.SetReelSetID(iSetID);
			hydraRoyalSeriesReelSet.AttachPaylineShapes(paylines);
			hydraRoyalSeriesReelSet.AttachPaylineColors(paylineColors);
			hydraRoyalSeriesReelSet.SetBetPerLine(betPerLine);
			hydraRoyalSeriesReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			hydraRoyalSeriesReelSet.SetDashboardMessageRect(dashboardMessageRect);
			hydraRoyalSeriesReelSet.SetUseConstantPaylineCycleRate(true);
			hydraRoyalSeriesReelSet.AttachPaylineRenderer(paylineRenderer);
			hydraRoyalSeriesReelSet.SetIsActive(true);
			hydraRoyalSeriesReelSet.SetIsVisible(true);
			hydraRoyalSeriesReelSet.SetDoBroadcastLineInfo(true);

			// Each reel takes its own column of reelProbs, so the array needs at least
			// iNumberOfReels entries. GetRectForReel supplies rects 4 to 8 for reels 0 to 4.
			for(int i=0;i<this.iNumberOfReels;i++)
			{
				PhantomRect rectForReel=this.GetRectForReel(iSetID,i);
				HydraSlotReel hydraSlotReel=new HydraSlotReel(i,
					symbols,
					reelProbs[i],
					this.iNumberOfRows,
					rectForReel,
					true);
				hydraSlotReel.SetReelStopSound(this.assetMap_RoyalSeries.pSample_CORE_REELSTOP_V2);
				hydraRoyalSeriesReelSet.Add(hydraSlotReel);
			}

			CoordLoader coordLoader=this.assetMap_RoyalSeries.coordLoader;
			// Rect 3 of the loader gives one cell's width and height. The background grid is then
			// iNumberOfReels by iNumberOfRows cells of that size.
			PhantomRect rect=coordLoader.GetRect(3);
			float cellWidth=rect.w;
			float cellHeight=rect.h;
			HydraRoyalSeriesReelSetHD hydraRoyalSeriesReelSetHD1=(HydraRoyalSeriesReelSetHD)hydraRoyalSeriesReelSet;
			PhantomPoint center=this.pList_RoyalBaseCoords.At(14).Center();
			hydraRoyalSeriesReelSetHD1.SetupInfoBoxBackgroundSprite(this.assetMap_RoyalSeries.pTexture_BlackInfoBox,center);
			hydraRoyalSeriesReelSetHD1.SetupBackgroundColorSprites(this.assetMap_RoyalSeries.pTexture_WhiteBox,
				this.pColor_BackgroundColor,
				this.iNumberOfReels,
				this.iNumberOfRows,
				cellWidth,
				cellHeight);

			// Init runs only after every reel and sprite has been attached. The set is then
			// appended to pListReelSets, where other methods fetch it by index.
			hydraRoyalSeriesReelSet.Init();
			this.pListReelSets.Add(hydraRoyalSeriesReelSet);
		}

		/// <summary>
		/// When the game has progressive pays, all three levels start at the math model's reset
		/// value and payline count changes are disabled.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			if(this.DoesGameHaveProgressivePayout())
			{
				for(int i=0;i<3;i++)
				{
					this.ResetProgressiveAwardValue(i);
				}
				this.bAllowLineChanging=false;
			}
		}

		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			// Only ID 0 assigns the handler. For any other ID the field is returned unchanged, and
			// it is still null if set 0 has not been wired yet.
			if(reelSetID==0)
			{
				this.handler=this.HandleReelLandedEventForMainSet;
			}
			return this.handler;
		}

		protected virtual void HandleReelLandedEventForMainSet(int iSetID,int iReelID)
		{
			this.HandleReelLandedEvent(iSetID,iReelID);
		}

		protected virtual PhantomRect GetRectForReel(int iSetID,int iReelID)
		{
			// Reels 0 to 4 map to rects 4 to 8. Any other reel ID gets a unit rect at the origin.
			switch(iReelID)
			{
				case 0:
					return this.pList_RoyalBaseCoords.At(4);
				case 1:
					return this.pList_RoyalBaseCoords.At(5);
				case 2:
					return this.pList_RoyalBaseCoords.At(6);
				case 3:
					return this.pList_RoyalBaseCoords.At(7);
				case 4:
					return this.pList_RoyalBaseCoords.At(8);
				default:
					return new PhantomRect(0f,0f,1f,1f);
			}
		}

		public override void HandleReelLandedEvent(int iSetID, int iReelID) 
		{
			base.HandleReelLandedEvent(iSetID,iReelID);

			// Each landing stops the next reel, with a delay of 100 times the landed reel's index.
			// Reels therefore stop as a left-to-right chain: reel 2 landing stops reel 3 with
			// delay 200.
			float stopDelay=(float) iReelID * 100.0f;
			if(iReelID < (this.iNumberOfReels - 1))
			{
				this.pListReelSets.At(iSetID).StopReel(iReelID + 1,stopDelay);
			}

			// Checks for bonus symbols only while three are still reachable, meaning the remaining
			// reels plus the bonuses so far must exceed 2. With none landed, reel 2 is checked
			// (5-2+0=3) but reel 3 is not (5-3+0=2). With one landed, reel 3 passes (2+1=3). Reel
			// 4 needs two (1+2=3).
			if((this.iNumberOfReels-iReelID) + this.iNumberOfBonusSymbolsLanded>2)
			{
				this.HandlePossibilityOfBonusSymbolLanding(iSetID,iReelID);
			}
		}

		protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID,int iReelID)
		{
			// A reel adds at most one to the landed count, even when it shows several bonus
			// symbols.
			if(this.GetNumberOfBonusSymbolsOnReel(iSetID,iReelID)>0)
			{
				this.PlayBonusLanding(iSetID,iReelID);
				this.iNumberOfBonusSymbolsLanded++;
			}
		}

		protected virtual void PlayBonusLanding(int iSetID,int iReelID)
		{
			// The sound is chosen by how many bonus symbols have already landed, read before
			// HandlePossibilityOfBonusSymbolLanding increments the count. The first landing
			// therefore plays entry 0, the second entry 1.
			this.assetMap_RoyalSeries.pSamples_BONUS_SYMBOL_v3[this.iNumberOfBonusSymbolsLanded].Play();
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			this.bJustTransitionedOutOfFS=false;
			this.iNumberOfBonusSymbolsLanded=0;
			this.bHasRetriggered=false;

			// The spoof offset survives through free spins and is cleared only on a base-game
			// spin.
			if(!this.IsDoingFreeSpins&&
				this.DoesGameSpoofFreeSpinWinOffsetCountup())
			{
				this.i64SpoofFreeSpinWinOffset=0L;
			}

			// A leftover free-spin offset is cleared only once play is back in the base game.
			if(!this.IsDoingFreeSpins&&this.iFreeSpinWinOffset>0L)
			{
				this.ClearFreeSpinWinOffset();
			}

			// Alternates each spin, so an idle screen that shows the progressive meters is
			// followed by one that shows the info box.
			if(this.bShouldDisplayProgressives)
			{
				this.bShouldDisplayProgressives=false;
			} else
			{
				this.bShouldDisplayProgressives=true;
			}

		}

		/// <summary>
		/// Subclasses can override this to change the font used by the three pay-detail sprites.
		/// </summary>
		protected virtual PhantomFont GetPayDetailsFont()
		{
			return this.assetMap_HydraBase.pFont_BaseText;
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// Replaces whatever celebration manager the base assigned. RenderReelPlateLayer casts
			// it back to HydraRoyalSeriesCelebrationsHD, so an override must keep that type.
			this.pSlotCelebrationManager=new HydraRoyalSeriesCelebrationsHD(this.ShowAsCash);
			HydraRoyalSeriesCelebrationsHD hydraRoyalSeriesCelebrationsHD=(HydraRoyalSeriesCelebrationsHD)this.pSlotCelebrationManager;
			PhantomRect drawRect=this.pList_RoyalBaseCoords.At(2);
			PhantomColor[] paylineColors=this.pPaylineConfigData.GetPaylineColors();
			hydraRoyalSeriesCelebrationsHD.SetBangups(this.assetMap_RoyalSeries.pSamples_CORE_BANGUPS);
			hydraRoyalSeriesCelebrationsHD.SetBigWinSound(this.assetMap_RoyalSeries.pSample_BIG_WIN_3B);
			hydraRoyalSeriesCelebrationsHD.AddMainParticleSystem(this.assetMap_RoyalSeries.particle_CoinSpray,1);
			hydraRoyalSeriesCelebrationsHD.SetupCelebrationSprites(this.assetMap_RoyalSeries.pTexture_WhiteBox,drawRect,paylineColors);
			// Passes the subclass's instant-countup choice for free-spin wins to the celebration
			// manager.
			hydraRoyalSeriesCelebrationsHD.SetDoesFreeSpinWinsCountupInstantly(this.DoesGameInstantlyCountUpFreeSpins());
		}

		public override void InitPaycharts()
		{
			// Does not call the base. It builds a plain HydraPaychart over the reel plate rect and
			// attaches the help sound.
			this.m_pPaychartObject=new HydraPaychart();
			this.m_pPaychartObject.SetPayglassDrawRect(this.GetReelPlateDrawRect());
			this.m_pPaychartObject.SetPaychartOpenSound(this.assetMap_HydraBase.pSample_help);
		}

		protected override void InitPaychartCoords()
		{
			base.InitPaychartCoords();
		}

		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			// After the base banners, draws the info-box background for each active reel set.
			// Every set is cast to HydraRoyalSeriesReelSetHD.
			for(int i=0;i<this.pListReelSets.Size();i++)
			{
				HydraRoyalSeriesReelSetHD hydraRoyalSeriesReelSetHD=(HydraRoyalSeriesReelSetHD)this.pListReelSets.At(i);
				if(hydraRoyalSeriesReelSetHD.GetIsActive())
				{
					hydraRoyalSeriesReelSetHD.RenderInfoBoxBackgroundColorSprites();
				}
			}
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			HydraReelSet hydraReelSet=this.pListReelSets.At(this.GetAppropriateReelSet());
			// The two timer sprites are updated here every frame but never drawn. The bonus update
			// methods read their ActionsComplete.
			this.pSprite_DummyTimer.Update();
			this.pSprite_TouchToStartTimer.Update();
			PhantomRect clipRect=hydraReelSet.GetClipRect();
			// Stretches the clip height by one percent, so a height of 300 becomes 303, then draws
			// the black box centered on the reel window. Clipping is unset straight after, so
			// later sprites draw unclipped.
			clipRect.h*=1.01f;
			DrawUtils.SetClipRect(clipRect);
			this.pSprite_BlackBox.SetMidPosition(hydraReelSet.GetClipRect().Center());
			this.pSprite_BlackBox.Update();
			this.pSprite_BlackBox.Draw();
			DrawUtils.UnSetClipRect();

			int i;
			// Every overlay sprite is updated and drawn every frame whatever the state. Whether it
			// can be seen is controlled only by its fade level.
			for(i=0;i<3;i++)
			{
				this.pSprites_ProgressiveAwardedBackgrounds[i].Update();
				this.pSprites_ProgressiveAwardedBackgrounds[i].Draw();
			}

			for(i=0;i<3;i++)
			{
				this.pSprites_ProgressiveAwardedLevel[i].Update();
				this.pSprites_ProgressiveAwardedLevel[i].Draw();
			}

			this.pSprite_CreditsAwarded.Update();
			this.pSprite_CreditsAwarded.Draw();

			this.pSprite_CreditsAwardedFont.Update();
			this.pSprite_CreditsAwardedFont.Draw();

			this.pSprite_FreeSpinsAwarded.Update();
			this.pSprite_FreeSpinsAwarded.Draw();

			this.pSprite_FreeSpinsAwardedNumbers.Update();
			this.pSprite_FreeSpinsAwardedNumbers.Draw();

			this.pSprite_InitiatingSpin.Update();
			this.pSprite_InitiatingSpin.Draw();

			this.pSprite_RetriggerAwarded.Update();
			this.pSprite_RetriggerAwarded.Draw();

			this.pSprite_RetriggerAwardedNumbers.Update();
			this.pSprite_RetriggerAwardedNumbers.Draw();

			this.pSprite_ScatterPay.Update();
			this.pSprite_ScatterPay.Draw();

			this.pSprite_BonusTriggered.Update();
			this.pSprite_BonusTriggered.Draw();

			this.pSprite_TouchToStart.Update();
			this.pSprite_TouchToStart.Draw();

			this.pSprite_TriggerPay.Update();
			this.pSprite_TriggerPay.Draw();

			this.pSprite_BonusPay.Update();
			this.pSprite_BonusPay.Draw();

			this.pSprite_WinOnLine.Update();
			this.pSprite_WinOnLine.Draw();

			this.pSprite_WinOnLineFont.Update();
			this.pSprite_WinOnLineFont.Draw();

			this.pSprite_PayDetailsCountFont.Update();
			this.pSprite_PayDetailsCountFont.Draw();

			this.pSprite_PayDetailsSymbolFont.Update();
			this.pSprite_PayDetailsSymbolFont.Draw();

			this.pSprite_PayDetailsFont.Update();
			this.pSprite_PayDetailsFont.Draw();
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			// The celebration's current value decides the layout. Zero in the base game shows
			// either the progressive meters or the info box. Any other value, or any free-spin
			// frame, shows the info box plus the win meter holding that value.
			long currentValue=this.pSlotCelebrationManager.GetCurrentValue();
			HydraRoyalSeriesCelebrationsHD hydraRoyalSeriesCelebrationsHD=(HydraRoyalSeriesCelebrationsHD)this.pSlotCelebrationManager;
			hydraRoyalSeriesCelebrationsHD.RenderReelPlateTopCelebration();

			if(currentValue==0L&&!this.IsDoingFreeSpins)
			{
				if(this.bShouldDisplayProgressives&&this.DoesGameHaveProgressivePayout())
				{
					for(int i=0;i<3;i++)
					{
						this.pSprites_ProgressiveMeter[i].Update();
						this.pSprites_ProgressiveMeter[i].Draw();
						string payoutText;
						// Below 100000000 the payout is formatted with the denomination-aware
						// credits string. At or above that, the pennies formatter is used instead.
						if(this.GetProgressivePayout(i)<100000000L)
						{
							long creditsFromCredits=this.GetProgressivePayout(i);
							SlotMachineDenominations denomination=(SlotMachineDenominations)this.m_eCurrentDenomination;
							payoutText=PhantomSlotUtil.GetCreditsString(creditsFromCredits,denomination,this.ShowAsCash,false,this.m_iBetPerLine<100L,this.m_iBetPerLine);
							this.pSprites_ProgressiveFonts[i].SetText(payoutText);
						} else
						{
							long creditsFromCredits=this.GetProgressivePayout(i);
							payoutText=HydraUtil.GetFormattedNumberStringFromPennies(creditsFromCredits,true,this.m_iBetPerLine>=100L,true,1,true);
							this.pSprites_ProgressiveFonts[i].SetText(payoutText);
						}

						this.pSprites_ProgressiveFonts[i].Update();
						this.pSprites_ProgressiveFonts[i].Draw();
					}
				} else
				{
					this.RenderInfoBox();
				}
			} else
			{
				this.RenderInfoBox();
				this.pSprite_WinMeter.Update();
				this.pSprite_WinMeter.Draw();
				SlotMachineDenominations denomination=(SlotMachineDenominations)this.m_eCurrentDenomination;
				string winText=PhantomSlotUtil.GetCreditsString(currentValue,denomination,this.ShowAsCash,false,this.m_iBetPerLine<100L,this.m_iBetPerLine);
				this.pSprite_WinFont.SetText(winText);
				this.pSprite_WinFont.Update();
				this.pSprite_WinFont.Draw();
			}
		}

		/// <summary>
		/// Virtual so that subclasses can draw something else when no win or progressive is shown.
		/// </summary>
		public virtual void RenderInfoBox()
		{
			this.pSprite_InfoBox.Update();
			this.pSprite_InfoBox.Draw();
		}

		public override void RenderSymbolsLayer()
		{
			// Each set's background color cells are drawn before its symbols, so they sit
			// underneath. Unlike the info-box pass, inactive sets are drawn here too.
			for(int i=0;i<this.pListReelSets.Size();i++)
			{
				HydraRoyalSeriesReelSetHD hydraRoyalSeriesReelSetHD=(HydraRoyalSeriesReelSetHD)this.pListReelSets.At(i);
				hydraRoyalSeriesReelSetHD.RenderBackgroundColorSprites();
				hydraRoyalSeriesReelSetHD.Render();
			}
		}

		protected override void EndPaylineCycling()
		{
			// For active sets, ends payline cycling and resets the background sprites. It then
			// hides every pay-detail and progressive-award sprite so no stale text stays on
			// screen.
			for(int i=0;i<this.pListReelSets.Size();i++)
			{
				HydraRoyalSeriesReelSetHD hydraRoyalSeriesReelSetHD=(HydraRoyalSeriesReelSetHD)this.pListReelSets.At(i);
				if(hydraRoyalSeriesReelSetHD.GetIsActive())
				{
					hydraRoyalSeriesReelSetHD.EndPaylineCycle();
					hydraRoyalSeriesReelSetHD.ResetBackgroundSprites();
				}
			}
			this.pSprite_ScatterPay.SetFadeLevel(0f);
			this.pSprite_InitiatingSpin.SetFadeLevel(0f);
			this.pSprite_BonusPay.SetFadeLevel(0f);
			this.pSprite_WinOnLine.SetFadeLevel(0f);
			this.pSprite_WinOnLineFont.SetFadeLevel(0f);
			this.pSprite_PayDetailsFont.SetFadeLevel(0f);
			this.pSprite_PayDetailsCountFont.SetFadeLevel(0f);
			this.pSprite_PayDetailsSymbolFont.SetFadeLevel(0f);
			for(int j=0;j<3;j++)
			{
				this.pSprites_ProgressiveAwardedLevel[j].SetFadeLevel(0f);
				this.pSprites_ProgressiveAwardedBackgrounds[j].SetFadeLevel(0f);
			}
		}

		protected virtual bool FreeSpinTriggerConditionsMet()
		{
			int appropriateReelSet=this.GetAppropriateReelSet();
			// Free spins trigger on three or more qualifying bonus symbols on the current reel
			// set.
			return this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(appropriateReelSet)>=3;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
		{
			// Counts through all iNumberOfReels reels.
			return this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID,this.iNumberOfReels);
		}

		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID,int iCurReelID)
		{
			// Counts bonus symbols on reels 0 up to, but not including, iCurReelID. With adjacent
			// triggers on, the scan stops once the running total differs from the number of reels
			// scanned. For reels holding 1, 1, 0: the totals are 1 and 2, then at reel 2 the total
			// 2 differs from 3, so the result is 2. A reel holding two bonuses also ends the scan,
			// with both counted.
			int bonusCount=0;
			for(int i=0;i<iCurReelID;i++)
			{
				bonusCount+=this.GetNumberOfBonusSymbolsOnReel(iSetID,i);
				if(this.GameDoesAdjacentBonusTriggers()&&i+1!=bonusCount)
				{
					break;
				}

			}
			return bonusCount;
		}

		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo,int iSetIDToQuery)
		{
			// Builds one SPECIFIC_SYMBOLS line covering the bonus symbol positions in rows 1 up to
			// each reel's visible row count. The winning symbol ends up as the last bonus symbol
			// found.
			PhantomArrayList<HydraSymbol> phantomArrayList=new PhantomArrayList<HydraSymbol>();
			HydraSymbol hydraSymbol=null;
			int setID=iSetIDToQuery;
			WinningLineInfo winningLineInfo=new WinningLineInfo();
			winningLineInfo.winningLineType=WinningLineTypes.SPECIFIC_SYMBOLS;
			HydraReelSet hydraReelSet=this.pListReelSets.At(setID);
			for(int i=0;i<hydraReelSet.GetNumberOfReels();i++)
			{
				int numberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel=this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(setID,i);
				for(int j=1;j<hydraReelSet.GetNumberOfVisibleRowsForReel(i)+1;j++)
				{
					hydraSymbol=hydraReelSet.GetHydraSymbolImage(i,j);
					if(hydraSymbol.IsBonusSymbol())
					{
						// With adjacent triggers on, a reel's bonus symbols are kept only when the
						// count through the earlier reels equals this reel's index. For example,
						// reel 2 qualifies when reels 0 and 1 yield 2.
						if(!this.GameDoesAdjacentBonusTriggers()||numberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel==i)
						{
							winningLineInfo.AddSymbolOfInterest(i,j);
							winningLineInfo.SetWinningHydraSymbol(hydraSymbol);
							phantomArrayList.Add(hydraSymbol);
						}
					}
				}
			}
			winningLineInfo.winningSymbolCount=phantomArrayList.Size();
			winningLineInfo.SetSymbolsInPayline(phantomArrayList);
			winningLineInfo.payboxColor=new PhantomColor(0.99215686f,0.54901963f,0f,1f);
			// The line is always stored on the bonus. It is added to the reel set's winning lines
			// only when the bonus asks for payline info, and AddFreeSpinsBonusToQueue sets that
			// flag false.
			if(pBonusInfo.bNeedsToShowPaylineInfo)
			{
				hydraReelSet.AddWinningLine(winningLineInfo);
			}
			pBonusInfo.line=winningLineInfo;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID,int iReelID)
		{
			// Scans rows 1 to iNumberOfRows inclusive. When OneTriggerSymbolPerReelMax is true,
			// the result is at most 1 per reel.
			int bonusCount=0;
			HydraReelSet hydraReelSet=this.pListReelSets.At(iSetID);
			for(int i=1;i<=this.iNumberOfRows;i++)
			{
				HydraSymbol hydraSymbolImage=hydraReelSet.GetHydraSymbolImage(iReelID,i);
				if(hydraSymbolImage.IsBonusSymbol())
				{
					bonusCount++;
					if(this.OneTriggerSymbolPerReelMax())
					{
						break;
					}
				}
			}
			return bonusCount;
		}

		/// <summary>
		/// Both hooks default to false, which means every bonus symbol on a reel counts and no
		/// adjacency is required.
		/// </summary>
		protected virtual bool OneTriggerSymbolPerReelMax()
		{
			return false;
		}

		protected virtual bool GameDoesAdjacentBonusTriggers()
		{
			return false;
		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// In spoof mode, a zero-credit line carrying "Trigger pays" and the stored spoof
			// offset is added before the free-spin total line, with no highlighted symbols.
			HydraReelSet hydraReelSet=this.pListReelSets.At(this.GetAppropriateReelSet());
			if(this.DoesGameSpoofFreeSpinWinOffsetCountup())
			{
				WinningLineInfo winningLineInfo=new WinningLineInfo();
				winningLineInfo.creditsWon=0L;
				winningLineInfo.text="Trigger pays "+
					HydraUtil.GetFormattedNumberStringFromPennies(this.i64SpoofFreeSpinWinOffset,
						true,
						this.m_iBetPerLine>=100L,
						true,
						1,
						true);
				winningLineInfo.winningSymbolCount=0;
				winningLineInfo.payboxColor=new PhantomColor(0f,0f,0f,1f);
				winningLineInfo.SetSymbolsInPayline(new PhantomArrayList<HydraSymbol>());
				winningLineInfo.SetWinningHydraSymbol(line.GetWinningHydraSymbol());
				hydraReelSet.AddWinningLine(winningLineInfo);
			}
			// The incoming line is reused as the free-spin total. Its credits become the whole
			// free-spin win, and its symbols and positions are cleared so nothing on the reels is
			// highlighted.
			line.creditsWon=this.m_i64FreeSpinWinAmount;
			line.text=this.GetFreeSpinsPaidText(line.creditsWon);
			line.winningSymbolCount=0;
			line.symbolsOfInterest.Clear();
			line.SetSymbolsInPayline(new PhantomArrayList<HydraSymbol>());
			hydraReelSet.AddWinningLine(line);
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// A retrigger is detected here, before pay. bHasRetriggered then suppresses the tally
			// that the post-pay pass of the same spin would otherwise queue.
			if(this.FreeSpinTriggerConditionsMet() &&
				this.IsDoingFreeSpins)
			{
				this.bHasRetriggered=true;
				this.AddRetriggerBonusToQueue(theQueue);
			}
			if(this.DoesGameHaveProgressivePayout())
			{
				// Each qualifying progressive payline becomes its own bonus, so two such lines
				// queue two progressive awards.
				PhantomArrayList<WinningLineInfo> paylinesAwardingProgressivePays=
					this.GetPaylinesAwardingProgressivePays();
				for(int i=0;i<paylinesAwardingProgressivePays.Size();i++)
				{
					WinningLineInfo paylineWithProgressiveWin=paylinesAwardingProgressivePays.At(i);
					this.AddProgressiveBonusToQueue(theQueue,paylineWithProgressiveWin);
				}
			}
		}
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			// A trigger from the base game queues the free-spins bonus, followed by a payout task
			// with all three payout kinds turned off.
			if(this.FreeSpinTriggerConditionsMet()&&
				!this.IsDoingFreeSpins)
			{
				this.AddFreeSpinsBonusToQueue(theQueue);
				this.AddPostPayFreeSpinPayoutEventToQueue(theQueue);
			}

			// Once no free spins remain and no retrigger happened this spin, the tally is queued
			// ahead of the clear-lines bonus. The total is therefore shown before the lines are
			// wiped.
			if(this.IsDoingFreeSpins&&
				this.m_iNumberOfFreeSpins==0&&
				!this.bHasRetriggered)
			{
				this.AddTallyBonusToQueue(theQueue);
				this.AddClearFSWinningLinesBonusToQueue(theQueue);
			}
		}

		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Free-spins bonus, ID 96. The spin count comes from the math model for the number of
			// qualifying bonus symbols.
			int appropriateReelSet=this.GetAppropriateReelSet();
			BonusInformation bonusInformation=new BonusInformation();
			bonusInformation.bHideHUDItems=false;
			bonusInformation.bNeedsToShowPaylineInfo=false;
			bonusInformation.bNeedToShowTriggeredText=true;
			bonusInformation.eTaskType=BonusRoundTasks.FREE_SPINS;
			bonusInformation.iUniqueID=96;
			bonusInformation.fTimeToShowTriggered=this.GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf=
				this.GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue=true;
			bonusInformation.iFreeSpinCount=this.GetNumberOfFreeSpinsAwarded(appropriateReelSet);
			bonusInformation.line.winningLineType=WinningLineTypes.SPECIFIC_SYMBOLS;
			// The click-to-continue bonus goes into this bonus's own m_TaskQueue, not into
			// theQueue.
			this.AddClickToContinueBonusToFreeSpinsQueue(bonusInformation.m_TaskQueue);
			this.SetWinningLinesForBonus(bonusInformation,appropriateReelSet);
			this.AddBonusToQueue(bonusInformation,theQueue);
		}

		protected virtual void AddPostPayFreeSpinPayoutEventToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// A payout-only task. All three payout flags are false, so it adds none of the
			// payline, scatter or bonus-only payout events.
			BonusInformation bonusInformation=new BonusInformation();
			bonusInformation.eTaskType=BonusRoundTasks.PAYOUT;
			bonusInformation.bAddPaylinePayoutsEvent=false;
			bonusInformation.bAddScatterPayoutsEvent=false;
			bonusInformation.bAddBonusOnlyPayoutEvent=false;
			this.AddBonusToQueue(bonusInformation,theQueue);
		}

		protected virtual void AddClickToContinueBonusToFreeSpinsQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Click-to-continue, ID 99. InitFSClickToContinue and UpdateFSClickToContinue drive
			// it.
			BonusInformation bonusInformation=new BonusInformation();
			bonusInformation.bHideHUDItems=false;
			bonusInformation.bNeedsToShowPaylineInfo=false;
			bonusInformation.bNeedToShowTriggeredText=false;
			bonusInformation.eTaskType=BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID=99;
			bonusInformation.fTimeToShowTriggered=this.GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf=
				this.GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue=false;
			bonusInformation.line.winningLineType=WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation,theQueue);
		}

		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Retrigger, ID 97. InitFSRetrigger and UpdateFSRetrigger drive it.
			BonusInformation bonusInformation=new BonusInformation();
			bonusInformation.bHideHUDItems=false;
			bonusInformation.bNeedsToShowPaylineInfo=false;
			bonusInformation.bNeedToShowTriggeredText=true;
			bonusInformation.eTaskType=BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID=97;
			bonusInformation.fTimeToShowTriggered=this.GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf=
				this.GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue=false;
			bonusInformation.line.winningLineType=WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation,theQueue);
		}

		protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Tally, ID 98. InitFSTallyBonus and UpdateFSTallyBonus drive it.
			BonusInformation bonusInformation=new BonusInformation();
			bonusInformation.bHideHUDItems=false;
			bonusInformation.bNeedsToShowPaylineInfo=false;
			bonusInformation.bNeedToShowTriggeredText=false;
			bonusInformation.eTaskType=BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID=98;
			bonusInformation.fTimeToShowTriggered=this.GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf=
				this.GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue=false;
			bonusInformation.line.winningLineType=WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation,theQueue);
		}

		protected virtual void AddClearFSWinningLinesBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Clear-lines, ID 111. Both of its times are zero, and InitBonus finishes it
			// immediately.
			BonusInformation bonusInformation=new BonusInformation();
			bonusInformation.bHideHUDItems=false;
			bonusInformation.bNeedsToShowPaylineInfo=false;
			bonusInformation.bNeedToShowTriggeredText=false;
			bonusInformation.eTaskType=BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID=111;
			bonusInformation.fTimeToShowTriggered=0f;
			bonusInformation.fTimeToTransitionOutOf=0f;
			bonusInformation.m_bUsePayoutTaskQueue=false;
			bonusInformation.line.winningLineType= WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			// Only bonus 96 waits 3000 before its triggered text clears. The other listed IDs use
			// 10. Unlisted IDs use 10 under insta-spins and 3000 otherwise.
			switch(iBonusID)
			{
				case 96:
					return 3000f;
				case 97:
					return 10f;
				case 99:
					return 10f;
				case 98:
					return 10f;
				case 111:
					return 10f;
				default:
					return bInstaSpinsEnabled? 10.0f: 3000.0f;
			}
		}

		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			// Every listed ID transitions out in 10. Unlisted IDs follow the same insta-spins rule
			// as above.
			switch(iBonusID)
			{
				case 96:
				case 97:
				case 98:
				case 99:
				case 111:
					return 10f;
				default:
					return bInstaSpinsEnabled? 10.0f: 3000.0f;
			}
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 10f;
		}

		public override void InitBonus()
		{
			base.InitBonus();
			// ID 96 has no branch here and is left to the base. IDs 110 and 111 complete during
			// init by calling CheckPayoutStatus, while 97, 98 and 99 finish later in UpdateBonus.
			int currentBonusID=this.GetCurrentBonusID();
			if(currentBonusID==99)
			{
				this.InitFSClickToContinue();
			} else if(currentBonusID==97)
			{
				this.InitFSRetrigger();
			} else if(currentBonusID==98)
			{
				this.InitFSTallyBonus();
			} else if(currentBonusID==111)
			{
				this.ClearWinningLines();
				this.ClearWinningLinesOnActiveSets();
				this.CheckPayoutStatus();
			} else if(currentBonusID==110)
			{
				this.InitProgressivePayBonus();
			}
		}

		protected virtual void InitProgressivePayBonus()
		{
			BonusInformation bonusInformation=this.m_CurrentBonusStack.Last();
			WinningLineInfo line=bonusInformation.line;
			int progressiveAwardLevelFromWinningLineInfo=this.GetProgressiveAwardLevelFromWinningLineInfo(line);
			this.m_i64BonusWinAmount=this.GetProgressivePayout(progressiveAwardLevelFromWinningLineInfo);
			this.ResetProgressiveAwardValue(progressiveAwardLevelFromWinningLineInfo);
			this.CheckPayoutStatus();
		}

		protected virtual void InitFSClickToContinue()
		{
			// Starts with the prompt flag true and the timer cleared. The first update therefore
			// shows the awarded count and hides the prompt. Counts other than 15, 30 or 50 give
			// tile -1.
			this.bIsDisplayingTouchToStart=true;
			this.pSprite_TouchToStartTimer.ClearActionsQueue();
			this.pSprite_FreeSpinsAwardedNumbers.ClearActionsQueue();
			this.pSprite_FreeSpinsAwarded.ClearActionsQueue();
			this.pSprite_TouchToStart.ClearActionsQueue();
			int freeSpinsAwardedTile=this.GetFreeSpinsAwardedTile(this.m_iNumberOfFreeSpins);
			this.pSprite_FreeSpinsAwardedNumbers.SetCurrentTile(freeSpinsAwardedTile);
			this.pSprite_BonusTriggered.SetFadeLevel(0f);
		}

		protected virtual void InitFSRetrigger()
		{
			float timeNow=PhantomUtil.PhantomGetTimeMS();
			// Retrigger spins are added through AdjustNumberOfFreeSpins at init time. The banner
			// stays up until the dummy timer, 3000 or 10 under insta-spins, completes.
			int numberOfRetriggerSpinsAwarded=this.GetNumberOfRetriggerSpinsAwarded();
			this.assetMap_RoyalSeries.pSample_BONUS_TRIGGERED.Play();
			this.pSprite_RetriggerAwardedNumbers.ClearActionsQueue();
			this.pSprite_RetriggerAwarded.ClearActionsQueue();
			this.pSprite_RetriggerAwardedNumbers.SetFadeLevel(1f);
			this.pSprite_RetriggerAwarded.SetFadeLevel(1f);
			int freeSpinsAwardedTile=this.GetFreeSpinsAwardedTile(numberOfRetriggerSpinsAwarded);
			this.pSprite_RetriggerAwardedNumbers.SetCurrentTile(freeSpinsAwardedTile);
			this.pSprite_DummyTimer.QueueDummyAction(timeNow,this.bInstaSpinsEnabled? 10.0f: 3000.0f);
			this.AdjustNumberOfFreeSpins(numberOfRetriggerSpinsAwarded,true);
		}

		protected virtual void InitFSTallyBonus()
		{
			float timeNow=PhantomUtil.PhantomGetTimeMS();
			// Payline cycling ends first so that its pay-detail sprites are hidden behind the
			// tally.
			this.EndPaylineCycling();
			this.pSprite_CreditsAwarded.ClearActionsQueue();
			this.pSprite_CreditsAwardedFont.ClearActionsQueue();
			this.pSprite_BlackBox.ClearActionsQueue();
			// The shown total adds iFreeSpinWinOffset, which is set when free spins trigger, to
			// the free-spin win.
			string creditsText=HydraUtil.GetFormattedNumberStringFromPennies(this.m_i64FreeSpinWinAmount + this.iFreeSpinWinOffset,
				true,
				this.m_iBetPerLine>=100L,
				true,
				1,
				true);
			this.pSprite_CreditsAwardedFont.SetText(creditsText);
			this.pSprite_CreditsAwarded.SetFadeLevel(1f);
			this.pSprite_CreditsAwardedFont.SetFadeLevel(1f);
			this.pSprite_BlackBox.SetFadeLevel(0.7f);
			// The black box is dimmed to 0.7 behind the tally, which stays for 4000, or 10 under
			// insta-spins.
			this.pSprite_DummyTimer.QueueDummyAction(timeNow,this.bInstaSpinsEnabled? 10.0f: 4000.0f);
		}

		public override void InitFreeSpinsTriggered()
		{
			// In spoof mode, the offset is set here and copied to i64SpoofFreeSpinWinOffset
			// instead of running the base trigger setup.
			if(this.DoesGameSpoofFreeSpinWinOffsetCountup())
			{
				this.SetFreeSpinWinOffset();
				this.i64SpoofFreeSpinWinOffset=this.iFreeSpinWinOffset;
			} else
			{
				base.InitFreeSpinsTriggered();
			}
			// Hides the progressive meters, clears any cycling lines and resets the landed count
			// before the free-spin reels start.
			this.bShouldDisplayProgressives=false;
			this.EndPaylineCycling();
			this.iNumberOfBonusSymbolsLanded=0;
			this.assetMap_RoyalSeries.pSample_BONUS_TRIGGERED.Play();
			this.pSprite_BonusTriggered.SetFadeLevel(1f);
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			// Only bonuses 97, 98 and 99 need per-frame work. Each one calls CheckPayoutStatus
			// when it is done.
			int currentBonusID=this.GetCurrentBonusID();
			if(currentBonusID==99)
			{
				this.UpdateFSClickToContinue();
			} else if(currentBonusID==97)
			{
				this.UpdateFSRetrigger();
			} else if(currentBonusID==98)
			{
				this.UpdateFSTallyBonus();
			}

		}

		protected virtual void UpdateFSClickToContinue()
		{
			// When the blink timer completes, the visible phase swaps between the awarded count
			// and the prompt, and the timer is requeued for 1500, or 10 under insta-spins.
			if(this.pSprite_TouchToStartTimer.ActionsComplete())
			{
				if(this.bIsDisplayingTouchToStart)
				{
					this.pSprite_FreeSpinsAwardedNumbers.SetFadeLevel(1f);
					this.pSprite_FreeSpinsAwarded.SetFadeLevel(1f);
					this.pSprite_TouchToStart.SetFadeLevel(0f);
					this.bIsDisplayingTouchToStart=false;
				} else
				{
					this.pSprite_FreeSpinsAwardedNumbers.SetFadeLevel(0f);
					this.pSprite_FreeSpinsAwarded.SetFadeLevel(0f);
					this.pSprite_TouchToStart.SetFadeLevel(1f);
					this.bIsDisplayingTouchToStart=true;
				}
				this.pSprite_TouchToStartTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(),this.bInstaSpinsEnabled? 10.0f: 1500.0f);
			}
			// A mouse release, or insta-spins on the very first update, clears all queues, hides
			// every sprite and ends the bonus.
			if(PhantomUtil.IsMouseButtonUp()||this.bInstaSpinsEnabled)
			{
				this.bIsDisplayingTouchToStart=true;
				this.pSprite_TouchToStartTimer.ClearActionsQueue();
				this.pSprite_FreeSpinsAwardedNumbers.ClearActionsQueue();
				this.pSprite_FreeSpinsAwarded.ClearActionsQueue();
				this.pSprite_TouchToStart.ClearActionsQueue();
				this.pSprite_FreeSpinsAwardedNumbers.SetFadeLevel(0f);
				this.pSprite_FreeSpinsAwarded.SetFadeLevel(0f);
				this.pSprite_TouchToStart.SetFadeLevel(0f);
				this.CheckPayoutStatus();
			}
		}

		protected virtual void UpdateFSRetrigger()
		{
			// Waits for the countdown queued in InitFSRetrigger, then hides the retrigger banner
			// and ends the bonus.
			if(this.pSprite_DummyTimer.ActionsComplete())
			{
				this.pSprite_RetriggerAwardedNumbers.SetFadeLevel(0f);
				this.pSprite_RetriggerAwarded.SetFadeLevel(0f);
				this.CheckPayoutStatus();
			}
		}

		protected virtual void UpdateFSTallyBonus()
		{
			// Waits for the countdown queued in InitFSTallyBonus, then hides the tally and the
			// black box.
			if(this.pSprite_DummyTimer.ActionsComplete())
			{
				this.pSprite_CreditsAwardedFont.SetFadeLevel(0f);
				this.pSprite_CreditsAwarded.SetFadeLevel(0f);
				this.pSprite_BlackBox.SetFadeLevel(0f);
				// Marks the post-free-spin display for the lines shown next. The toggle in
				// ResetSpinBasedVariables flips the progressive flag back to true at the next
				// spin.
				this.bJustTransitionedOutOfFS=true;
				this.bShouldDisplayProgressives=false;
				this.CheckPayoutStatus();
			}
		}

		protected virtual int GetFreeSpinsAwardedTile(int numOfFreeSpins)
		{
			// Only 15, 30 and 50 have tiles, 0, 1 and 2. Every other count returns -1.
			switch(numOfFreeSpins)
			{
				case 15:
					return 0;
				case 30:
					return 1;
				case 50:
					return 2;
				default:
					return -1;
			}
		}

		protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID)
		{
			// Both counts ask the math model's initial free-spin table, so a retrigger awards as
			// many spins as an initial trigger with the same symbol count.
			int numberOfBonusSymbolsOnReelsThatWillTriggerBonus=this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(iSetID);
			return this.mathModel.GetNumberOfInitialFreeSpins(numberOfBonusSymbolsOnReelsThatWillTriggerBonus);
		}

		protected virtual int GetNumberOfRetriggerSpinsAwarded()
		{
			int numberOfBonusSymbolsOnReelsThatWillTriggerBonus=this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(this.GetAppropriateReelSet());
			return this.mathModel.GetNumberOfInitialFreeSpins(numberOfBonusSymbolsOnReelsThatWillTriggerBonus);
		}

		public override void RenderBonusRound()
		{
			// The game layers are drawn on top of whatever the base bonus rendering drew.
			base.RenderBonusRound();
			this.RenderGameLayers();
		}

		protected virtual int GetAppropriateReelSet()
		{
			// Returns 0 here. Every lookup of the current reel set goes through this hook, so a
			// subclass with several sets overrides only this.
			return 0;
		}

		public override void AddSlotEventListeners()
		{
			// Registers the four payglass request handlers. RemoveSlotEventListeners unregisters
			// exactly the same delegates.
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL,
				HandleOpenPaycharts);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL,
				HandleNextPaychart);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL,
				HandlePreviousPaychart);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL,
				HandleReturnToGamePaychart);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL,
				HandleOpenPaycharts);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL,
				HandleNextPaychart);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL,
				HandlePreviousPaychart);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL,
				HandleReturnToGamePaychart);
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			SlotEventShowWinningLine slotEventShowWinningLine=(SlotEventShowWinningLine)e;
			// All three progressive banners are hidden first, so only the level belonging to this
			// line can appear.
			for(int i=0;i<3;i++)
			{
				this.pSprites_ProgressiveAwardedLevel[i].SetFadeLevel(0f);
				this.pSprites_ProgressiveAwardedBackgrounds[i].SetFadeLevel(0f);
			}

			WinningLineInfo winningLineInfo=slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);
			int paylineIndex=winningLineInfo.paylineIndex;

			long creditsWon=winningLineInfo.creditsWon;

			HydraSymbol winningHydraSymbol=winningLineInfo.GetWinningHydraSymbol();

			int winningSymbol=winningLineInfo.GetWinningSymbol();

			int winningSymbolCount=winningLineInfo.winningSymbolCount;
			int iPaylineMultiplier=winningLineInfo.iPaylineMultiplier;
			// A non-negative paylineIndex is a regular line win. The line number is shown 1-based,
			// so index 0 displays "1", alongside the symbol count, symbol text and pay text at
			// rect 28.
			if(paylineIndex>=0)
			{
				this.pSprite_ScatterPay.SetFadeLevel(0f);
				this.pSprite_InitiatingSpin.SetFadeLevel(0f);
				this.pSprite_BonusPay.SetFadeLevel(0f);
				this.pSprite_WinOnLine.SetFadeLevel(1f);
				this.pSprite_WinOnLineFont.SetFadeLevel(1f);
				this.pSprite_WinOnLineFont.SetText((paylineIndex+1).ToString());
				this.pSprite_PayDetailsCountFont.SetFadeLevel(1f);
				this.pSprite_PayDetailsCountFont.SetText(winningSymbolCount.ToString());
				this.pSprite_PayDetailsSymbolFont.SetFadeLevel(1f);
				string symbolsStringRepresentation=this.GetSymbolsStringRepresentation(winningSymbol);
				this.pSprite_PayDetailsSymbolFont.SetText(symbolsStringRepresentation);
				this.pSprite_PayDetailsFont.SetFadeLevel(1f);
				PhantomPoint phantomPoint=this.pList_RoyalBaseCoords.At(28).Center();
				this.pSprite_PayDetailsFont.SetMidPosition(phantomPoint);
				string linePayTextForPayline=this.GetLinePayTextForPayline(paylineIndex,creditsWon,iPaylineMultiplier,winningSymbol,winningSymbolCount);
				this.pSprite_PayDetailsFont.SetText(linePayTextForPayline);
			} else
			{
				// For non-payline wins, the symbol is replaced by GetScatterPaySymbol. That
				// returns -1 unless overridden, in which case the pay text below is skipped.
				winningSymbol=this.GetScatterPaySymbol();
				if(this.DoesGameHaveProgressivePayout())
				{
					// Progressive wins show only the level's banner and background, plus the
					// amount at rect 31.
					if(this.IsSymbolEligibleForProgressive(winningHydraSymbol.GetIndex()))
					{
						int progressiveAwardLevelFromWinningLineInfo=this.GetProgressiveAwardLevelFromWinningLineInfo(winningLineInfo);
						this.pSprites_ProgressiveAwardedLevel[progressiveAwardLevelFromWinningLineInfo].SetFadeLevel(1f);
						this.pSprites_ProgressiveAwardedBackgrounds[progressiveAwardLevelFromWinningLineInfo].SetFadeLevel(1f);
						this.pSprite_WinOnLine.SetFadeLevel(0f);
						this.pSprite_WinOnLineFont.SetFadeLevel(0f);
						this.pSprite_ScatterPay.SetFadeLevel(0f);
						this.pSprite_InitiatingSpin.SetFadeLevel(0f);
						this.pSprite_BonusPay.SetFadeLevel(0f);
						this.pSprite_PayDetailsCountFont.SetFadeLevel(0f);
						this.pSprite_PayDetailsSymbolFont.SetFadeLevel(0f);
						this.pSprite_PayDetailsFont.SetFadeLevel(1f);
						PhantomPoint phantomPoint=this.pList_RoyalBaseCoords.At(31).Center();
						this.pSprite_PayDetailsFont.SetMidPosition(phantomPoint);
						string creditsText=HydraUtil.GetFormattedNumberStringFromPennies(creditsWon,true,this.m_iBetPerLine>=100L,true,1,true);
						this.pSprite_PayDetailsFont.SetText(creditsText);
					} else
					{
						this.pSprite_WinOnLine.SetFadeLevel(0f);
						this.pSprite_WinOnLineFont.SetFadeLevel(0f);
						this.pSprite_PayDetailsFont.SetFadeLevel(1f);
						PhantomPoint phantomPoint=this.pList_RoyalBaseCoords.At(28).Center();
						this.pSprite_PayDetailsFont.SetMidPosition(phantomPoint);
						if(winningSymbol!=-1)
						{
							string linePayTextForPayline=this.GetLinePayTextForPayline(paylineIndex,creditsWon,iPaylineMultiplier,winningSymbol,winningSymbolCount);
							this.pSprite_PayDetailsFont.SetText(linePayTextForPayline);
						}
						// After free spins end, a FREE_SPIN line shows the initiating-spin banner
						// with iFreeSpinWinOffset as its amount. A SPECIFIC_SYMBOLS line shows the
						// bonus-pay banner with its own credits.
						if(this.bJustTransitionedOutOfFS)
						{
							if(winningLineInfo.winningLineType==WinningLineTypes.FREE_SPIN)
							{
								this.pSprite_InitiatingSpin.SetFadeLevel(1f);
								this.pSprite_BonusPay.SetFadeLevel(0f);
								creditsWon=this.iFreeSpinWinOffset;
							} else if(winningLineInfo.winningLineType==WinningLineTypes.SPECIFIC_SYMBOLS)
							{
								this.pSprite_BonusPay.SetFadeLevel(1f);
								this.pSprite_InitiatingSpin.SetFadeLevel(0f);
							}
							this.pSprite_ScatterPay.SetFadeLevel(0f);
							this.pSprite_PayDetailsCountFont.SetFadeLevel(0f);
							this.pSprite_PayDetailsSymbolFont.SetFadeLevel(0f);
							phantomPoint=this.pList_RoyalBaseCoords.At(31).Center();
							this.pSprite_PayDetailsFont.SetMidPosition(phantomPoint);
							string creditsText=HydraUtil.GetFormattedNumberStringFromPennies(creditsWon,true,this.m_iBetPerLine>=100L,true,1,true);
							this.pSprite_PayDetailsFont.SetText(creditsText);
						} else
						{
							this.pSprite_InitiatingSpin.SetFadeLevel(0f);
							this.pSprite_BonusPay.SetFadeLevel(0f);
							this.pSprite_ScatterPay.SetFadeLevel(1f);
							this.pSprite_PayDetailsCountFont.SetFadeLevel(1f);
							this.pSprite_PayDetailsCountFont.SetText(winningSymbolCount.ToString());
							this.pSprite_PayDetailsSymbolFont.SetFadeLevel(1f);
							string symbolsStringRepresentation=this.GetSymbolsStringRepresentation(winningSymbol);
							this.pSprite_PayDetailsSymbolFont.SetText(symbolsStringRepresentation);
						}
					}
				} else
				{
					this.pSprite_WinOnLine.SetFadeLevel(0f);
					this.pSprite_WinOnLineFont.SetFadeLevel(0f);
					this.pSprite_PayDetailsFont.SetFadeLevel(1f);
					PhantomPoint phantomPoint=this.pList_RoyalBaseCoords.At(28).Center();
					this.pSprite_PayDetailsFont.SetMidPosition(phantomPoint);
					if(winningSymbol!=-1)
					{
						string linePayTextForPayline=this.GetLinePayTextForPayline(paylineIndex,creditsWon,iPaylineMultiplier,winningSymbol,winningSymbolCount);
						this.pSprite_PayDetailsFont.SetText(linePayTextForPayline);
					}
					if(this.bJustTransitionedOutOfFS)
					{
						if(winningLineInfo.winningLineType==WinningLineTypes.FREE_SPIN)
						{
							this.pSprite_InitiatingSpin.SetFadeLevel(1f);
							this.pSprite_BonusPay.SetFadeLevel(0f);
							creditsWon=this.iFreeSpinWinOffset;
						} else if(winningLineInfo.winningLineType==WinningLineTypes.SPECIFIC_SYMBOLS)
						{
							this.pSprite_BonusPay.SetFadeLevel(1f);
							this.pSprite_InitiatingSpin.SetFadeLevel(0f);
						}
						this.pSprite_ScatterPay.SetFadeLevel(0f);
						this.pSprite_PayDetailsCountFont.SetFadeLevel(0f);
						this.pSprite_PayDetailsSymbolFont.SetFadeLevel(0f);
						phantomPoint=this.pList_RoyalBaseCoords.At(31).Center();
						this.pSprite_PayDetailsFont.SetMidPosition(phantomPoint);
						string creditsText=HydraUtil.GetFormattedNumberStringFromPennies(creditsWon,true,this.m_iBetPerLine>=100L,true,1,true);
						this.pSprite_PayDetailsFont.SetText(creditsText);
					} else
					{
						this.pSprite_InitiatingSpin.SetFadeLevel(0f);
						this.pSprite_BonusPay.SetFadeLevel(0f);
						this.pSprite_ScatterPay.SetFadeLevel(1f);
						this.pSprite_PayDetailsCountFont.SetFadeLevel(1f);
						this.pSprite_PayDetailsCountFont.SetText(winningSymbolCount.ToString());
						this.pSprite_PayDetailsSymbolFont.SetFadeLevel(1f);
						string symbolsStringRepresentation=this.GetSymbolsStringRepresentation(winningSymbol);
						this.pSprite_PayDetailsSymbolFont.SetText(symbolsStringRepresentation);
					}
				}
			}
		}

		protected virtual int GetScatterPaySymbol()
		{
			// Default -1, which makes HandleShowWinningLine skip setting pay text for non-payline
			// wins.
			return -1;
		}

		protected virtual void HandleClearWinningLine(SlotEvent e)
		{
			// Clearing a shown line resets the whole pay display through EndPaylineCycling.
			this.EndPaylineCycling();
		}

		public string GetLinePayTextForPayline(int iPaylineIndex,long creditsWon, int iPaylineMultiplier, int iWinningSymbol, int iWinningSymbolCount)
		{
			string payText=string.Empty;
			string multiplierText=string.Empty;
			// A multiplier above 1 shows the base amount first, using integer division. For
			// example, 600 credits at multiplier 3 reads " PAYS " plus the formatted 200, " X 3 =
			// " and the formatted 600.
			if(iPaylineMultiplier > 1)
			{
				multiplierText=HydraUtil.GetFormattedNumberStringFromPennies(creditsWon / (long)iPaylineMultiplier,true,this.m_iBetPerLine >= 100L,true,1,true) +
					" X "+ iPaylineMultiplier.ToString()+
					" = ";
			}
			payText=" PAYS "+ multiplierText+
				HydraUtil.GetFormattedNumberStringFromPennies(creditsWon,true,this.m_iBetPerLine >= 100L,true,1,true);
			return payText;
		}

		protected virtual string GetSymbolsStringRepresentation(int iSymbolInput)
		{
			// Empty by default, so the symbol text sprites show nothing unless a subclass names
			// its symbols.
			return string.Empty;
		}

		protected virtual bool DoesGameHaveProgressivePayout()
		{
			// False by default. Returning true enables the progressive meters, progressive
			// queueing and the progressive display branch.
			return false;
		}

		protected PhantomArrayList<WinningLineInfo> GetPaylinesAwardingProgressivePays()
		{
			WinningLineInfo winningLineInfo=null;
			WinningLineInfo winningLineInfo2=null;
			PhantomArrayList<WinningLineInfo> phantomArrayList=new PhantomArrayList<WinningLineInfo>();
			HydraReelSet hydraReelSet=this.pListReelSets.At(this.GetAppropriateReelSet());
			// Asks the reel set for its dummy paylines at the current total bet, bet per line and
			// free-spin state, then filters them for progressive wins.
			PhantomArrayList<WinningLineInfo> dummyPaylines=hydraReelSet.GetDummyPaylines(this.GetTotalBetAmount(false),this.m_iBetPerLine,this.IsDoingFreeSpins);
			for(int i=0;i<dummyPaylines.Size();i++)
			{
				winningLineInfo=dummyPaylines.At(i);
				if(this.IsProgressivePossibleOnPayline(winningLineInfo))
				{
					// Index 4 is the fifth reel's row in the payline shape. The symbol at that row
					// on the last reel must itself be eligible, so a four-symbol wild line
					// qualifies only when the last reel completes it with an eligible symbol.
					int lastReelRow=this.pPaylineConfigData.GetPaylineShapes()[winningLineInfo.paylineIndex][4];
					HydraSymbol hydraSymbolImage=hydraReelSet.GetHydraSymbolImage(hydraReelSet.GetNumberOfReels() - 1,lastReelRow);
					if(this.IsSymbolEligibleForProgressive(hydraSymbolImage.GetIndex()))
					{
						// The clone is reported as a full-length win. Its count is set to the reel
						// count, and when fewer symbols were recorded the last-reel symbol is
						// appended. That symbol also becomes the winning symbol.
						winningLineInfo2=winningLineInfo.Clone();
						winningLineInfo2.winningSymbolCount=hydraReelSet.GetNumberOfReels();
						PhantomArrayList<HydraSymbol> phantomArrayList2=winningLineInfo.GetSymbolsInPayline();
						if(phantomArrayList2.Size()<hydraReelSet.GetNumberOfReels())
						{
							phantomArrayList2.Add(hydraSymbolImage);
							winningLineInfo2.SetSymbolsInPayline(phantomArrayList2);
						}
						winningLineInfo2.SetWinningHydraSymbol(hydraSymbolImage);
						phantomArrayList.Add(winningLineInfo2);
					}
				}
			}
			return phantomArrayList;
		}

		protected virtual bool IsSymbolEligibleForProgressive(int iSymbolImageIndex)
		{
			// Throws by design until a subclass with progressive pays supplies the eligibility
			// rule.
			throw new System.NotImplementedException("Please override IsSymbolEligibleForProgressive in your child class that has progressive pays");
		}

		private bool IsProgressivePossibleOnPayline(WinningLineInfo payline)
		{
			// Qualifies on an eligible winning symbol with either five of a kind, or four where
			// the winning symbol is wild.
			return this.IsSymbolEligibleForProgressive(payline.GetWinningSymbol())&&
				(payline.winningSymbolCount==5||
					(payline.winningSymbolCount==4&& payline.GetWinningHydraSymbol().SymbolIsWild()));
		}

		private void AddProgressiveBonusToQueue(PhantomArrayList<BonusInformation> theQueue,WinningLineInfo paylineWithProgressiveWin)
		{
			// Progressive bonus, ID 110. The line copies the payline's symbols and color and marks
			// every reel position of its shape. It is added to the reel set's winning lines at
			// queue time as well as being queued.
			BonusInformation bonusInformation=new BonusInformation();
			bonusInformation.eTaskType=BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID=110;
			bonusInformation.bHideHUDItems=false;
			bonusInformation.bNeedsToShowPaylineInfo=true;
			bonusInformation.fTimeToShowTriggered=0f;
			bonusInformation.fTimeToTransitionOutOf=0f;
			bonusInformation.m_bUsePayoutTaskQueue=true;
			bonusInformation.line.winningLineType=WinningLineTypes.BONUS;
			bonusInformation.line.winningSymbolCount=paylineWithProgressiveWin.winningSymbolCount;
			bonusInformation.line.payboxColor=paylineWithProgressiveWin.payboxColor;
			bonusInformation.line.SetWinningHydraSymbol(paylineWithProgressiveWin.GetWinningHydraSymbol());
			bonusInformation.line.SetSymbolsInPayline(paylineWithProgressiveWin.GetSymbolsInPayline());
			bonusInformation.line.winningSymbolTypes.Add(paylineWithProgressiveWin.GetWinningSymbol());
			int[] paylineShape=this.pPaylineConfigData.GetPaylineShapes()[paylineWithProgressiveWin.paylineIndex];
			for(int i=0;i<paylineShape.Length;i++)
			{
				bonusInformation.line.AddSymbolOfInterest(i,paylineShape[i]);
			}
			HydraReelSet hydraReelSet=this.pListReelSets.At(this.GetAppropriateReelSet());
			hydraReelSet.AddWinningLine(bonusInformation.line);
			this.AddBonusToQueue(bonusInformation,theQueue);
		}

		private long GetProgressivePayout(int iProgressiveLevel)
		{
			return this.i64CurrentProgressiveValues[iProgressiveLevel]*this.m_iBetPerLine;
		}

		protected virtual int GetProgressiveAwardLevelFromWinningLineInfo(WinningLineInfo tempLine)
		{
			// Takes the first non-wild symbol on the line, or the last symbol if all are wild, and
			// maps it to a level. The line must hold at least one symbol, since the null starting
			// symbol is otherwise dereferenced.
			PhantomArrayList<HydraSymbol> symbolsInPayline=tempLine.GetSymbolsInPayline();
			HydraSymbol hydraSymbol=null;
			for(int i=0;i<symbolsInPayline.Size();i++)
			{
				hydraSymbol=symbolsInPayline.At(i);
				if(!hydraSymbol.SymbolIsWild())
				{
					break;
				}
			}
			return this.GetProgressiveAwardLevelFromSymbolIndex(hydraSymbol.GetIndex());
		}

		protected virtual int GetProgressiveAwardLevelFromSymbolIndex(int iSymbolIndex)
		{
			// Default -1. Overriding classes must return 0 to 2, because the result indexes the
			// three progressive arrays.
			return -1;
		}

		protected virtual void ResetProgressiveAwardValue(int iProgressiveLevel)
		{
			// The math model must be a HydraRoyalSeriesMathClassHD, or this cast throws
			// InvalidCastException.
			HydraRoyalSeriesMathClassHD hydraRoyalSeriesMathClassHD=(HydraRoyalSeriesMathClassHD)this.mathModel;
			this.i64CurrentProgressiveValues[iProgressiveLevel]=hydraRoyalSeriesMathClassHD.GetProgressiveResetValue(iProgressiveLevel);
		}

		/// <summary>
		/// Both hooks default to false. Spoof mode changes trigger setup, spin reset, the free-spin
		/// line list and SetSlotToPayout.
		/// </summary>
		protected virtual bool DoesGameSpoofFreeSpinWinOffsetCountup()
		{
			return false;
		}

		protected virtual bool DoesGameInstantlyCountUpFreeSpins()
		{
			return false;
		}

		public override void SetSlotToPayout(bool bDoPaylinePayouts,bool  bDoScatterPayouts,bool  bDoBonusOnlyPayout)
		{
			// Outside spoof mode the base payout runs unchanged. In spoof mode, payline and
			// scatter payouts run as requested, but the bonus-only flag is ignored.
			if(!this.DoesGameSpoofFreeSpinWinOffsetCountup())
			{
				base.SetSlotToPayout(bDoPaylinePayouts,bDoScatterPayouts,bDoBonusOnlyPayout);
			} else
			{
				this.m_bPaidOutThisSpin=true;
				this.m_bDoingSkillStop=false;
				if(bDoPaylinePayouts)
				{
					this.DoPaylinePayouts();
				}
				if(bDoScatterPayouts)
				{
					this.SetScatterPayout();
				}
				if(SlotGame.CONFIG_AntiCheatEnabled)
				{
					PhantomLog.Debug("Comparing bet per line");
					this.valueTracker_BetPerLine.DoComparisonOnValue(
						this.betPerLineTrackerHandle,
						this.m_iBetPerLine);
					this.slotAnalytics.RecordIsSpinClean(
						this.betPerLineTrackerHandle.GetIsSecure());
				}
				// The payout is submitted here only when SubmitSpinEarly is false, and session
				// stats are updated only for base-game spins.
				long totalWinAmount=this.GetTotalWinAmount();
				if(!this.SubmitSpinEarly)
				{
					this.SubmitPayout(totalWinAmount,this.SetupPostSpinResults(totalWinAmount),false);
				}
				if(!this.IsDoingFreeSpins)
				{
					this.UpdateSessionStats(this.PaidForSpin());
				}
				// A win goes to HandleWinningSpin. A losing free spin first jumps to
				// SHOWING_PAYOUTS with all paylines marked shown, then calls HandleLosingSpin. A
				// losing base spin only calls HandleLosingSpin.
				if(totalWinAmount>0L)
				{
					this.HandleWinningSpin(totalWinAmount);
				} else if(this.IsDoingFreeSpins)
				{
					this.m_eGameState=GameStates.SHOWING_PAYOUTS;
					this.m_bShownAllWinningPaylines=true;
					this.HandleLosingSpin();
				} else
				{
					this.HandleLosingSpin();
				}
				// Stamps the state timer after the win or loss handling, so state timing counts
				// from the end of payout setup.
				this.m_fStateUpdateTimer=PhantomUtil.PhantomGetTimeMS();
			}
		}

		public override void PlayWinningSymbolSound()
		{
			// When the trigger condition holds, the bonus-triggered sound replaces the normal
			// winning-symbol sound.
			if(this.FreeSpinTriggerConditionsMet())
			{
				this.assetMap_RoyalSeries.pSample_BONUS_TRIGGERED.Play();
			} else
			{
				base.PlayWinningSymbolSound();
			}
		}


		/// <summary>
		/// Empty override, so no calibration step runs for this game.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			// Paychart navigation only plays sounds here, using entry 1 of each sound array.
			// Opening uses the single help sound.
			this.assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}


		public void HandleOpenPaycharts(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_help.Play();
		}
	}
}
