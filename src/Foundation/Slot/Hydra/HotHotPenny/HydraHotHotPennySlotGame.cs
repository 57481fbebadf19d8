namespace RENNOTIA.Foundation.Slot.Hydra.HotHotPenny
{
	/// <summary>
	/// class: HydraHotHotPennySlotGame
	/// purpose:
	///     A wrapper class for Progressive Hot Hot Penny
	/// </summary>
	public abstract partial class HydraHotHotPennySlotGame : HydraReelSlotGame
	{
		//
		// public variables
		//
		public bool CONFIG_bCheatPickemPrizes;
		
		//
		// protected variables
		//
		
		// Asset map
		protected HydraHotHotPennyAssetMap assetMap_HotHotPenny;

		// Coords bank
		protected CoordLoader CoordsBank_HotHotPenny;

		// Sprites
		protected PhantomSprite pSprite_PickemDummy; // This sprite is used for queueing dummy actions that are used for delay purposes
		protected PhantomSprite pSprite_Timer; // This sprite is used for either queuing dummy actions that are used for timing purposes or for triggers
		protected PhantomSprite pSprite_HotBetButtonFlame; // This sprite is used for the HotBet button flame
		protected PhantomSprite pSprite_HotBetReelFlame; // This sprite is used for the HotBet reel flame
		protected PhantomSprite pSprite_HotBetReelFrame; // This sprite is used for the HotBet reel frame
		protected PhantomSprite pSprite_HotBetTitle; // This sprite is used for the HotBet title
		protected PhantomSprite pSprite_RespinText; // This sprite is used for the RespinText
		protected PhantomSprite pSprite_PennyIdleLoopReels; // This sprite is used for the Penny Idle Loop on the reels
		protected PhantomSprite pSprite_PennyIdleLoopPick; // This sprite is used for the Penny Idle Loop on the pickem
		protected PhantomSprite pSprite_PennyIdleLoopTally; // This sprite is used for the Penny Idle Loop on the Tally
		protected PhantomSprite pSprite_PennyPickCircle; // This sprite is used for the Penny Pick Circle
		protected PhantomSprite pSprite_PennyPickReturn; // This sprite is used for the Penny Pick Return
		protected PhantomSprite pSprite_PennyToTallyStart; // This sprite is used for the Penny To Tally start
		protected PhantomSprite pSprite_PennyToTallyMiddle; // This sprite is used for the Penny To Tally middle
		protected PhantomSprite pSprite_PennyToTallyEnd; // This sprite is used for the Penny To Tally end
		protected PhantomSprite pSprite_TallyBoard; // This sprite is used for the Tally board
		protected PhantomSprite pSprite_MoreSpinsAwardedFont; // This sprite is used for displaying the Spins Awarded String
		protected PhantomSprite pSprite_MoreSpinsAwarded; // This sprite is used for the More Spins Awarded graphic
		protected PhantomSprite pSprite_HHModeActivate; // This sprite is used for HH Mode activation
		protected PhantomSprite pSprite_TransIn_Spins; // This sprite is used for displaying Spins graphic
		protected PhantomSprite pSprite_TransIn_PicksAwarded; // This sprite is used for displaying Picks graphic
		protected PhantomSprite pSprite_TransIn_PlusPanel; // This sprite is used for displaying Plus Panel graphic
		protected PhantomSprite pSprite_TransIn_SpinsText; // This sprite is used for displaying a string at the Spins graphic position
		protected PhantomSprite pSprite_TransIn_PicksText; // This sprite is used for displaying a string at the Picks graphic position
		protected PhantomSprite pSprite_TransIn_PlusPanelText; // This sprite is used for displaying a string at the Plus Panel graphic position
		protected PhantomSprite pSprite_TransIn_PlusPanelBonusSyms; // This sprite is used for displaying the number of bonus Symbols on the Plus Panel graphic position
		protected PhantomSprite pSprite_TransIn_PlusPanelCredz; // This sprite is used for displaying the number of Credits at the Plus Panel graphic position
		protected PhantomSprite pSprite_TransIn_TallyFireTop; // This sprite is used for displaying Top fire in the Transition into pickem
		protected PhantomSprite pSprite_TransIn_TallyFireMid; // This sprite is used for displaying Mid fire in the Transition into pickem
		protected PhantomSprite pSprite_TransIn_TallyFireBot; // This sprite is used for displaying Bottom fire in the Transition into pickem
		protected PhantomSprite pSprite_TransOut_BonusWon; // This sprite is used for displaying the BonusWon graphic
		protected PhantomSprite pSprite_TransOut_BonusWonText; // This sprite is used for displaying the Amount won inside of the BonusWon graphic panel
		protected PhantomSprite pSprite_TransOut_TallyTextFire; // This sprite is used for displaying fire on the Bonus Won text
		protected PhantomSprite pSprite_Pickem_Background; // This sprite is used for the Pickem BG graphic
		protected PhantomSprite pSprite_Pickem_PicksLeftFont; // This sprite is used for the number of Picks Left graphic
		protected PhantomSprite pSprite_Pickem_TotalBetFont; // This sprite is used for Total Bet graphic
		protected PhantomSprite pSprite_Pickem_FreeSpinsFont; // This sprite is used for FreeSpins graphic
		protected PhantomSprite pSprite_Pickem_BonusWonFont; // This sprite is used for BonusWon graphic
		protected PhantomSprite pSprite_Pickem_HHPTopBanner; // This sprite is used for the Pickem HHP top banner graphic
		protected PhantomSprite pSprite_Pickem_FSAwarded; // This sprite is used for the FSAwarded graphic
		protected PhantomSprite pSprite_Pickem_FSAwardedFont; // This sprite is used for the number of FSAwarded graphic
		protected PhantomSprite pSprite_Explode; // This sprite is used for the Bonus Round explode effect
		protected PhantomSprite pSprite_WhiteFlash; // This sprite is used for the White Flash
		// The number of pennies picked in the pickem
		public int iNumberOfPennyPicks;
		// The number of picks for the current game
		public int iNumberOfPicksForPickem;
		// The number of Free spins awarded in pickem, it will be reset after each retrigger
		public int iNumberOfFSAwarded;
		// The number of Free spins awarded for the Coins picked in pickem, it will be reset after each retrigger
		public int iNumberOfFSForCoins;
		// A list of the Pickem buttons, needed because we need to know what type they were in when they get randomly selected
		public HydraPhantomButton[] pButton_PickemButtons;
		// A pallett for the pickem buttons so we get individual button state sprites for each button and are not using dependent state sprites (a palette of 25 sprites)
		public HydraPhantomButtonPalette pPallete_PickemButtons;
		// The pickem Button positions, so we can pickem them randomly and set them to the appropriate prizes depending on how many picks you know have
		public PhantomArrayList<PhantomRect> pList_RandomPickemButtonPositions;
		// The pickem Prizes for the pickem. Sprites contain the prize information and are placed under the buttons once they get randomized
		public PhantomSprite[] pSprite_PickemPrizes;
		// Pickem Picked coin prize
		protected PhantomSprite[] pSprite_PickedCoinPrize;
		// Pickem Picked spins prize
		protected PhantomSprite[] pSprite_PickedSpinsPrize;
		// Pickem penny overlay, the item within that you fill up
		protected PhantomSprite[] pSprite_PennyOverlays;
		// Pickem penny overlay background
		protected PhantomSprite[] pSprite_PennyOverlaysBG;
		// The number of bonus symbols that landed during this spin (this can be used in the retrigger for multipliers, etc.)
		public int iBonusLandedCount;
		// The number of bonus symbols that were on the reels at the time of trigger
		public int iNumberOfBonusSymbolsAtFSTrig;
		// Used to mute the shake sounds if we trigger the RespinBonus
		protected bool bDoingRespinBonus;
		// Tell which state in the PickemBonus we are in
		public int iSubGameState;
		// A delegate handler function used to handle the respective handler function 
		public HydraReelSet.DelegateHandleReelLandedEvent handler; 

		// The rectangle for where everything on the standard game lies
		protected PhantomRect[] pRects_HotHotPennyCoords = new PhantomRect[24];
		// Extra Hot hot penny Coords (more then 24).
		protected PhantomRect[] pRects_ExtraHHPCoords = new PhantomRect[11];
		// The pickem Buttons locations
		protected PhantomRect[] pRects_PickemButtons = new PhantomRect[25];
		// The locations for the Penny's if they are not on their respective X, Y locations
		protected PhantomPoint[] pPoints_PennyAnims = new PhantomPoint[8];

		// The sprites for the Logo on the base game
		protected PhantomSprite pSprite_HotHotPennyButton = new PhantomSprite();
		// The sprites for the Logo on the base game
		protected PhantomSprite pSprite_HotHotPennyTitle = new PhantomSprite();
		// The sprites for the RespinReelFire, needs to be protected because we need to be able to know which reel is set to
		protected PhantomSprite[] pSprite_RespinReelFire = new PhantomSprite[5];

		// The states that have been picked already in the pickem 
		public bool[] bHasPickedPickemButton = new bool[25];
		// The pickem Buttons states
		protected PhantomTexture[] pTexture_PickemButtonStates = new PhantomTexture[4];
		// The pickem Buttons Bonus Images
		protected PhantomSprite[] pSprite_PickemBonusButtomImages = new PhantomSprite[25];
		
		// Button event info
		public string sControlName_1Spin = "PickOne";
		public string sControlName_2Spin = "PickTwo";
		public string sControlName_3Spin = "PickThree";
		public string sControlName_Penny = "PickPenny";
		// The pickem Prizes for the pickem. Sprites contain the prize information and are placed under the buttons once they get randomized
		public PhantomArrayList<string> pickemPrizes = new PhantomArrayList<string>();

		// Used to determine whether or not we trigger the scatter payout or whether or not we should do some other payout.
		// This is necessary because if there are bonus symbols on the reel and new ones land we SHOULD see the scatter payout.
		// If we are going into respin bonus we should NOT see the scatter win popup so we need this.
		// If we are retriggering free spins we SHOULD see the scatter win again.
		protected bool bNeedsToDoScatterPayout = true;

		//
		// Constructor
		//
		protected HydraHotHotPennySlotGame()
		{
		}

		//
		// void InitPreAssetVariables
		//
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			// Set a default feature bet value of 10
			m_iFeatureBet = 10;
		}

		//
		// void InitAssetBundles
		//
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			assetMap_HotHotPenny = new HydraHotHotPennyAssetMap(pLoadedBundles["HydraHotHotPenny.unity3d"], stageWidth, stageHeight);
		}

		//
		// void Awake
		//
		public override void Awake()
		{
			base.Awake();
		}

		//
		// void HandleFreeSpinsPausedToggle
		//
		protected override void HandleFreeSpinsPausedToggle(ButtonEvent e)
		{
			// Call the base
			base.HandleFreeSpinsPausedToggle(e);

			// While cheats are on, the paused-toggle input also flips the pickem prize cheat; with
			// cheats off it clears it.
			CONFIG_bCheatPickemPrizes = PhantomGame.CONFIG_IsCheatingEnabled && !CONFIG_bCheatPickemPrizes;
		}

		//
		// void InitPhantomSprites
		//
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			int i;

			PhantomPoint phantomPt = new PhantomPoint();

			// setup dummy sprites
			pSprite_Timer = new PhantomSprite();

			// Hot bet button flames
			pSprite_HotBetButtonFlame = new PhantomSprite(assetMap_HotHotPenny.pTileMap_HotBetButtonFlame);
			pSprite_HotBetButtonFlame.SetMidPositionXY(0.50234380f, 0.697222221f);
			pSprite_HotBetButtonFlame.SetFadeLevel(0f);

			// Hot bet reel flames
			pSprite_HotBetReelFlame = new PhantomSprite(assetMap_HotHotPenny.pTileMap_HotBetReelFlame);
			pSprite_HotBetReelFlame.SetMidPositionXY(0.50234380f, 0.37916666f);
			pSprite_HotBetReelFlame.SetXScale(3.165f);
			pSprite_HotBetReelFlame.SetYScale(1.803f);
			pSprite_HotBetReelFlame.SetFadeLevel(0f);
			
			// Hot bet reel frame
			pSprite_HotBetReelFrame = new PhantomSprite(assetMap_HotHotPenny.pTexture_HotBetReelFrame);
			pSprite_HotBetReelFrame.SetMidPositionXY(0.50234380f, 0.40694445f);
			pSprite_HotBetReelFrame.SetFadeLevel(0f);

			// Hot bet title
			pSprite_HotBetTitle = new PhantomSprite(assetMap_HotHotPenny.pTileMap_HotBetTitle);
			pSprite_HotBetTitle.SetMidPositionXY(0.48750001f, 0.109722222f);
			pSprite_HotBetTitle.SetFadeLevel(0f);

			// fire on the reels
			for (i = 0; i < MAX_REELS_PER_SET; i++)
			{
				pSprite_RespinReelFire[i] = new PhantomSprite(assetMap_HotHotPenny.pAnimTilemap_RespinReelFire[i]);
				// Each reel's fire is centred on that reel's clip rect, which must already be
				// known when InitPhantomSprites runs.
				pSprite_RespinReelFire[i].SetMidPosition(GetClipRectForReelOnSet(BASE_REELSET_INDEX, i).Center());
				pSprite_RespinReelFire[i].SetFadeLevel(0f);
			}

			// Res text
			pSprite_RespinText = new PhantomSprite(assetMap_HotHotPenny.pAnimTilemap_RespinText);
			pSprite_RespinText.SetMidPositionXY(0.5f, 0.1f);
			pSprite_RespinText.SetFadeLevel(0f);
			pSprite_RespinText.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

			// Penny idle loop reels
			pSprite_PennyIdleLoopReels = new PhantomSprite(assetMap_HotHotPenny.pAnimTilemap_PennyIdleLoopReels);
			pSprite_PennyIdleLoopReels.SetFadeLevel(0f);
			pSprite_PennyIdleLoopReels.SetMidPosition(pPoints_PennyAnims[0]);

			// Penny idle loop pickem
			pSprite_PennyIdleLoopPick = new PhantomSprite(assetMap_HotHotPenny.pAnimTilemap_PennyIdleLoopPick);
			pSprite_PennyIdleLoopPick.SetFadeLevel(0f);
			pSprite_PennyIdleLoopPick.SetMidPosition(pPoints_PennyAnims[1]);

			// Penny idle loop tally
			pSprite_PennyIdleLoopTally = new PhantomSprite(assetMap_HotHotPenny.pAnimTilemap_PennyIdleLoopTally);
			pSprite_PennyIdleLoopTally.SetFadeLevel(0f);
			pSprite_PennyIdleLoopTally.SetMidPosition(pPoints_PennyAnims[2]);

			// Penny pick circle
			pSprite_PennyPickCircle = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PennyPickCircle);
			pSprite_PennyPickCircle.SetFadeLevel(0f);
			pSprite_PennyPickCircle.SetMidPosition(pPoints_PennyAnims[3]);

			// Return to Pickem
			pSprite_PennyPickReturn = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PennyPickReturn);
			pSprite_PennyPickReturn.SetFadeLevel(0f);
			pSprite_PennyPickReturn.SetMidPosition(pPoints_PennyAnims[4]);

			// Penny To Tally Start
			pSprite_PennyToTallyStart = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PennyToTallyStart);
			pSprite_PennyToTallyStart.SetFadeLevel(0f);
			pSprite_PennyToTallyStart.SetMidPosition(pPoints_PennyAnims[5]);

			// Penny To Tally Middle
			pSprite_PennyToTallyMiddle = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PennyToTallyMiddle);
			pSprite_PennyToTallyMiddle.SetFadeLevel(0f);
			pSprite_PennyToTallyMiddle.SetMidPosition(pPoints_PennyAnims[6]);

			// Penny To Tally End
			pSprite_PennyToTallyEnd = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PennyToTallyEnd);
			pSprite_PennyToTallyEnd.SetFadeLevel(0f);
			pSprite_PennyToTallyEnd.SetMidPosition(pPoints_PennyAnims[7]);

			// The Tally Board
			pSprite_TallyBoard = new PhantomSprite(assetMap_HotHotPenny.pTexture_TallyBoard);
			// The tally board uses the extra rect 0, which InitCoords must fill in before sprites
			// are set up.
			pSprite_TallyBoard.SetMidPosition(pRects_ExtraHHPCoords[0].Center());
			pSprite_TallyBoard.SetFadeLevel(0f);
			pSprite_TallyBoard.SetScale(0f);

			// Trans in spins
			pSprite_TransIn_Spins = new PhantomSprite(assetMap_HotHotPenny.pTexture_TransIn_Spins);
			pSprite_TransIn_Spins.SetMidPosition(pRects_HotHotPennyCoords[17].Center());
			pSprite_TransIn_Spins.SetFadeLevel(0f);

			// Trans in picks
			pSprite_TransIn_PicksAwarded = new PhantomSprite(assetMap_HotHotPenny.pTexture_TransIn_PicksAwarded);
			pSprite_TransIn_PicksAwarded.SetMidPosition(pRects_HotHotPennyCoords[14].Center());
			pSprite_TransIn_PicksAwarded.SetFadeLevel(0f);

			// Trans in plus panel
			pSprite_TransIn_PlusPanel = new PhantomSprite(assetMap_HotHotPenny.pTexture_TransIn_PlusPanel);
			pSprite_TransIn_PlusPanel.SetMidPosition(pRects_HotHotPennyCoords[18].Center());
			pSprite_TransIn_PlusPanel.SetFadeLevel(0f);

			// Tally Spins Fire Top
			pSprite_TransIn_TallyFireTop = new PhantomSprite(assetMap_HotHotPenny.pTileMap_TallyFire);
			pSprite_TransIn_TallyFireTop.SetMidPositionXY(pSprite_TransIn_Spins.GetMidPosition().x - 0.09375f, pSprite_TransIn_Spins.GetMidPosition().y);
			pSprite_TransIn_TallyFireTop.SetFadeLevel(0f);

			// Tally Spins Fire Mid
			pSprite_TransIn_TallyFireMid = new PhantomSprite(assetMap_HotHotPenny.pTileMap_TallyFire);
			pSprite_TransIn_TallyFireMid.SetMidPositionXY(pSprite_TransIn_PicksAwarded.GetMidPosition().x, pSprite_TransIn_PicksAwarded.GetMidPosition().y);
			pSprite_TransIn_TallyFireMid.SetFadeLevel(0f);

			// Tally Spins Fire Bot
			pSprite_TransIn_TallyFireBot = new PhantomSprite(assetMap_HotHotPenny.pTileMap_TallyFire);
			pSprite_TransIn_TallyFireBot.SetMidPositionXY(pSprite_TransIn_PlusPanel.GetMidPosition().x, pSprite_TransIn_PlusPanel.GetMidPosition().y);
			pSprite_TransIn_TallyFireBot.SetFadeLevel(0f);

			// Trans In spins text
			pSprite_TransIn_SpinsText = new PhantomSprite(string.Empty, assetMap_HotHotPenny.pFont_TallyBonusWonAndSpins);
			pSprite_TransIn_SpinsText.SetMidPositionXY(pSprite_TransIn_Spins.GetMidPosition().x - 0.15625f, pSprite_TransIn_Spins.GetMidPosition().y - 0.020833334f);
			pSprite_TransIn_SpinsText.SetFadeLevel(0f);

			// Trans in picks text
			pSprite_TransIn_PicksText = new PhantomSprite(string.Empty, assetMap_HotHotPenny.pFont_TallyPicks);
			pSprite_TransIn_PicksText.SetMidPositionXY(pSprite_TransIn_PicksAwarded.GetMidPosition().x - 0.12890625f, pSprite_TransIn_PicksAwarded.GetMidPosition().y - 0.020833334f);
			pSprite_TransIn_PicksText.SetFadeLevel(0f);

			// Trans in plus panel text
			pSprite_TransIn_PlusPanelText = new PhantomSprite(string.Empty, GetPickemMeterFont());
			pSprite_TransIn_PlusPanelText.SetMidPositionXY(pSprite_TransIn_PlusPanel.GetMidPosition().x + 0.0859375f, pSprite_TransIn_PlusPanel.GetMidPosition().y + 0.020833334f);
			pSprite_TransIn_PlusPanelText.SetFadeLevel(0f);
			pSprite_TransIn_PlusPanelText.SetDrawWithinWidth(0.1171875f);

			// Trans in plus panel bonus symbols
			pSprite_TransIn_PlusPanelBonusSyms = new PhantomSprite(string.Empty, GetPickemMeterFont());
			pSprite_TransIn_PlusPanelBonusSyms.SetMidPositionXY(pSprite_TransIn_PlusPanel.GetMidPosition().x - 0.078125f, pSprite_TransIn_PlusPanel.GetMidPosition().y + 0.020833334f);
			pSprite_TransIn_PlusPanelBonusSyms.SetFadeLevel(0f);

			// Trans in plus panel credz
			pSprite_TransIn_PlusPanelCredz = new PhantomSprite(string.Empty, GetPickemMeterFont());
			pSprite_TransIn_PlusPanelCredz.SetMidPositionXY(pSprite_TransIn_PlusPanel.GetMidPosition().x + 0.12109375f, pSprite_TransIn_PlusPanel.GetMidPosition().y + 0.020833334f);
			pSprite_TransIn_PlusPanelCredz.SetFadeLevel(0f);

			// Pickem background
			pSprite_Pickem_Background = new PhantomSprite(assetMap_HotHotPenny.pTexture_HHPBackground);
			pSprite_Pickem_Background.SetMidPosition(pRects_HotHotPennyCoords[0].Center());
			pSprite_Pickem_Background.SetFadeLevel(0f);

			// Explode effect
			pSprite_Explode = new PhantomSprite(assetMap_HotHotPenny.pTileMap_Explode);
			pSprite_Explode.SetMidPosition(pRects_HotHotPennyCoords[0].Center());
			pSprite_Explode.SetFadeLevel(0);
			pSprite_Explode.SetScale(3.15f);

			// White Flash
			pSprite_WhiteFlash = new PhantomSprite(assetMap_HydraBase.pTexture_whiteBox);
			pSprite_WhiteFlash.SetMidPosition(pSprite_Pickem_Background.GetMidPosition().x, pSprite_Pickem_Background.GetMidPosition().y + 0.016666668f);
			pSprite_WhiteFlash.SetFadeLevel(0f);
			pSprite_WhiteFlash.SetXScale(13f);
			pSprite_WhiteFlash.SetYScale(13f);

			// Trans out bonus won
			pSprite_TransOut_BonusWon = new PhantomSprite(assetMap_HotHotPenny.pTexture_BonusWon);
			pSprite_TransOut_BonusWon.SetMidPositionXY(pSprite_TallyBoard.GetMidPosition().x, pSprite_TallyBoard.GetMidPosition().y - 0.1388889f);
			pSprite_TransOut_BonusWon.SetFadeLevel(0f);

			// Trans out bonus won Text
			pSprite_TransOut_BonusWonText = new PhantomSprite(string.Empty, assetMap_HotHotPenny.pFont_TallyBonusWonAndSpins);
			pSprite_TransOut_BonusWonText.SetMidPositionXY(pSprite_TallyBoard.GetMidPosition().x, pSprite_TallyBoard.GetMidPosition().y + 0.027777778f);
			pSprite_TransOut_BonusWonText.SetFadeLevel(0f);
			pSprite_TransOut_BonusWonText.SetDrawWithinWidth(0.3472222f);

			// Trans out tally text fire
			pSprite_TransOut_TallyTextFire = new PhantomSprite(assetMap_HotHotPenny.pTileMap_TallyFire);
			pSprite_TransOut_TallyTextFire.SetMidPositionXY(pSprite_TallyBoard.GetMidPosition().x, pSprite_TallyBoard.GetMidPosition().y + 0.027777778f);
			pSprite_TransOut_TallyTextFire.SetFadeLevel(0f);

			// Call a function for setting up all initial pickem assets (because it's big)
			InitPickemAssets();

			// Picks Left Font
			pSprite_Pickem_PicksLeftFont = new PhantomSprite(string.Empty, GetPickemMeterFont());
			phantomPt = pRects_HotHotPennyCoords[2].Center();
			pSprite_Pickem_PicksLeftFont.SetMidPosition(phantomPt);
			pSprite_Pickem_PicksLeftFont.SetScale(0.65f);
			pSprite_Pickem_PicksLeftFont.SetFadeLevel(0f);

			// Total Bet Font
			pSprite_Pickem_TotalBetFont = new PhantomSprite(string.Empty, GetPickemMeterFont());
			phantomPt = pRects_HotHotPennyCoords[4].Center();
			pSprite_Pickem_TotalBetFont.SetMidPosition(phantomPt);
			pSprite_Pickem_TotalBetFont.SetScale(0.65f);
			pSprite_Pickem_TotalBetFont.SetFadeLevel(0f);

			// Free Spins Font
			pSprite_Pickem_FreeSpinsFont = new PhantomSprite(string.Empty, GetPickemMeterFont());
			phantomPt = pRects_HotHotPennyCoords[3].Center();
			pSprite_Pickem_FreeSpinsFont.SetMidPosition(phantomPt);
			pSprite_Pickem_FreeSpinsFont.SetScale(0.65f);
			pSprite_Pickem_FreeSpinsFont.SetFadeLevel(0f);

			// Bonus Won Font
			pSprite_Pickem_BonusWonFont = new PhantomSprite(string.Empty, GetPickemMeterFont());
			phantomPt = pRects_HotHotPennyCoords[5].Center();
			pSprite_Pickem_BonusWonFont.SetMidPosition(phantomPt);
			pSprite_Pickem_BonusWonFont.SetScale(0.65f);
			pSprite_Pickem_BonusWonFont.SetFadeLevel(0f);

			// More spins awarded
			pSprite_MoreSpinsAwarded = new PhantomSprite(assetMap_HotHotPenny.pTexture_MoreSpinsAwarded);
			pSprite_MoreSpinsAwarded.SetMidPosition(pRects_HotHotPennyCoords[0].Center());
			pSprite_MoreSpinsAwarded.SetFadeLevel(0f);

			// More spins awarded font
			pSprite_MoreSpinsAwardedFont = new PhantomSprite(string.Empty, assetMap_HotHotPenny.pFont_TallyBonusWonAndSpins);
			pSprite_MoreSpinsAwardedFont.SetMidPosition(pRects_HotHotPennyCoords[23].Center());
			pSprite_MoreSpinsAwardedFont.SetFadeLevel(0f);
		}

		//
		// void SetFadeLevelOnBaseGameGfx
		//
		public virtual void SetFadeLevelOnBaseGameGfx(float fFadeLevel)
		{
		}

		//
		// void SetFadeLevelOnFreeSpinGameGfx
		//
		public virtual void SetFadeLevelOnFreeSpinGameGfx(float fFadeLevel)
		{
		}

		//
		// PhantomTexture SetPickemButtonStatesTextures
		//
		public virtual PhantomTexture SetPickemButtonStatesTextures(int iButtonStateToGet)
		{
			return null;
		}

		//
		// PhantomTexture SetPickemBonusButtonImages
		//
		public virtual PhantomTexture SetPickemBonusButtonImages(int iAccesWhichTexture)
		{
			return null;
		}

		//
		// PhantomFont GetPickemMeterFont
		//
		protected virtual PhantomFont GetPickemMeterFont()
		{
			return null;
		}

		//
		// PhantomFont GetWinMeterFont
		//
		protected virtual PhantomFont GetWinMeterFont()
		{
			return null;
		}

		//
		// PhantomFont GetFSWinMeterFont
		//
		protected virtual PhantomFont GetFSWinMeterFont()
		{
			return null;
		}

		//
		// PhantomRect GetWinMeterFontRect
		//
		protected virtual PhantomRect GetWinMeterFontRect()
		{
			return new PhantomRect();
		}

		//
		// PhantomRect GetFSWinMeterRect
		//
		protected virtual PhantomRect GetFSWinMeterRect()
		{
			return new PhantomRect();
		}

		//
		// void InitPickemAssets
		//
		protected virtual void InitPickemAssets()
		{
			int i;
			// 25 matches the sizes of the fixed arrays bHasPickedPickemButton,
			// pRects_PickemButtons and pSprite_PickemBonusButtomImages.
			int iNumberOfPickemButtons = 25;

			// setup dummy sprites
			pSprite_PickemDummy = new PhantomSprite(string.Empty, assetMap_HotHotPenny.pFont_TallyPicks);

			// Pickem HHP Top Banner
			pSprite_Pickem_HHPTopBanner = new PhantomSprite(assetMap_HotHotPenny.pTexture_HHPTopBanner);
			pSprite_Pickem_HHPTopBanner.SetMidPosition(pRects_HotHotPennyCoords[1].Center());
			pSprite_Pickem_HHPTopBanner.SetFadeLevel(0f);

			// Pickem FSAwarded
			pSprite_Pickem_FSAwarded = new PhantomSprite(assetMap_HotHotPenny.pTexture_FSAwarded);
			pSprite_Pickem_FSAwarded.SetMidPositionXY(pRects_HotHotPennyCoords[0].Center().x, pRects_HotHotPennyCoords[0].Center().y + 0.069444455f);
			pSprite_Pickem_FSAwarded.SetFadeLevel(0f);

			// Pickem FSAwarded font
			pSprite_Pickem_FSAwardedFont = new PhantomSprite(string.Empty, assetMap_HotHotPenny.pFont_TallyBonusWonAndSpins);
			pSprite_Pickem_FSAwardedFont.SetMidPositionXY(pRects_HotHotPennyCoords[0].Center().x, pRects_HotHotPennyCoords[0].Center().y - 0.16666667f);
			pSprite_Pickem_FSAwardedFont.SetFadeLevel(0f);
			pSprite_Pickem_FSAwardedFont.SetScale(1.4f);

			// Create the button, their textures(bonus images), and the rects to go with them
			pButton_PickemButtons = new HydraPhantomButton[iNumberOfPickemButtons];
			pPallete_PickemButtons = new HydraPhantomButtonPalette();
			pList_RandomPickemButtonPositions = new PhantomArrayList<PhantomRect>();

			// Create pickem prizes and picked prizes
			pSprite_PickemPrizes = new PhantomSprite[iNumberOfPickemButtons];
			pSprite_PickedCoinPrize = new PhantomSprite[iNumberOfPickemButtons];
			pSprite_PickedSpinsPrize = new PhantomSprite[iNumberOfPickemButtons];

			// Create penny collected overlays and their backgrounds
			pSprite_PennyOverlays = new PhantomSprite[3];
			pSprite_PennyOverlaysBG = new PhantomSprite[3];

			// Init for the penny collection overlay
			for (i = 0; i < 3; i++)
			{
				pSprite_PennyOverlays[i] = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PennyOverlays);
				pSprite_PennyOverlays[i].SetFadeLevel(0f);
			}
			// Set the overlay bg array up
			for (i = 0; i < 3; i++)
			{
				pSprite_PennyOverlaysBG[i] = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PennyOverlaysBG);
				pSprite_PennyOverlaysBG[i].SetFadeLevel(0f);
			}

			// Init for the penny collection overlay positions
			pSprite_PennyOverlays[0].SetMidPosition(pRects_HotHotPennyCoords[8].Center());
			pSprite_PennyOverlays[0].SetCurrentTile(4);
			pSprite_PennyOverlays[1].SetMidPosition(pRects_HotHotPennyCoords[7].Center());
			pSprite_PennyOverlays[1].SetCurrentTile(0);
			pSprite_PennyOverlays[2].SetMidPosition(pRects_HotHotPennyCoords[6].Center());
			pSprite_PennyOverlays[2].SetCurrentTile(2);
			// The pickem Button States
			pTexture_PickemButtonStates[0] = SetPickemButtonStatesTextures(0);
			pTexture_PickemButtonStates[1] = SetPickemButtonStatesTextures(1);
			pTexture_PickemButtonStates[2] = SetPickemButtonStatesTextures(2);
			pTexture_PickemButtonStates[3] = SetPickemButtonStatesTextures(3);
			// Init the bg overlay positions
			pSprite_PennyOverlaysBG[0].SetMidPosition(pRects_HotHotPennyCoords[8].Center());
			pSprite_PennyOverlaysBG[0].SetCurrentTile(0);
			pSprite_PennyOverlaysBG[1].SetMidPosition(pRects_HotHotPennyCoords[7].Center());
			pSprite_PennyOverlaysBG[1].SetCurrentTile(0);
			pSprite_PennyOverlaysBG[2].SetMidPosition(pRects_HotHotPennyCoords[6].Center());
			pSprite_PennyOverlaysBG[2].SetCurrentTile(0);

			// Put the images on top of the button states to show what graphic is underneith (before it gets randomized)
			for (i = 0; i < iNumberOfPickemButtons; i++)
			{
				pSprite_PickemBonusButtomImages[i] = new PhantomSprite(SetPickemBonusButtonImages(i));
				pSprite_PickemBonusButtomImages[i].SetMidPosition(pRects_PickemButtons[i].Center());
				pSprite_PickemBonusButtomImages[i].SetFadeLevel(0f);
				bHasPickedPickemButton[i] = false;
			}

			// Add the Rects to a random list
			for (i = 0; i < iNumberOfPickemButtons; i++)
			{
				PhantomRect phantomRect;

				phantomRect = pRects_PickemButtons[i];
				pList_RandomPickemButtonPositions.Add(phantomRect);
			}

			// init the picked count and set them below the buttons so they can be seen when the buttons are clicked
			for (i = 0; i < iNumberOfPickemButtons; i++)
			{
				pSprite_PickedCoinPrize[i] = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PickedCoin);
				pSprite_PickedCoinPrize[i].SetFadeLevel(0f);
				pSprite_PickedCoinPrize[i].SetMidPosition(pList_RandomPickemButtonPositions[i].Center());

				pSprite_PickedSpinsPrize[i] = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PickedSpins);
				pSprite_PickedSpinsPrize[i].SetFadeLevel(0f);
				pSprite_PickedSpinsPrize[i].SetMidPosition(pList_RandomPickemButtonPositions[i].Center());
			}

			// First 3 buttons have the pennies, and the rest are for spins
			// Init buttons and buttons randomized sprites and determine their prizes
			// Add 3 for the Penny's
			for (i = 0; i < 3; i++)
			{
				pSprite_PickemPrizes[i] = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PickedPrizes);
				pSprite_PickemPrizes[i].SetFadeLevel(0f);
				pSprite_PickemPrizes[i].SetMidPositionXY(pList_RandomPickemButtonPositions[i].Center().x, pList_RandomPickemButtonPositions[i].Center().y - 0.00069444446f);
				// Even tiles are the hidden prizes and the odd tile after each is its revealed
				// version, which UpdatePickemBonus uses.
				pSprite_PickemPrizes[i].SetCurrentTile(0);// 0 is penny, 2 is one spin, 4 is 2 spin, 6 is 3 spin
				pButton_PickemButtons[i] = new HydraPhantomButton(pList_RandomPickemButtonPositions[i], pList_RandomPickemButtonPositions[i].Center(), pTexture_PickemButtonStates[0], pTexture_PickemButtonStates[1], pTexture_PickemButtonStates[2], pTexture_PickemButtonStates[3]);
				pButton_PickemButtons[i].SetControlName(sControlName_Penny);
				pButton_PickemButtons[i].buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(HandleHHP_PickemPick);
				pButton_PickemButtons[i].SetEventID(i);
				pPallete_PickemButtons.AddButton(pButton_PickemButtons[i], false);
				pickemPrizes.Add(sControlName_Penny);
			}
			// Add the next 5 for the 3 Spins
			for (i = 3; i < 8; i++)
			{
				pSprite_PickemPrizes[i] = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PickedPrizes);
				pSprite_PickemPrizes[i].SetFadeLevel(0f);
				pSprite_PickemPrizes[i].SetMidPositionXY(pList_RandomPickemButtonPositions[i].Center().x, pList_RandomPickemButtonPositions[i].Center().y - 0.00069444446f);
				pSprite_PickemPrizes[i].SetCurrentTile(6);// 0 is penny, 2 is one spin, 4 is 2 spin, 6 is 3 spin
				pButton_PickemButtons[i] = new HydraPhantomButton(pList_RandomPickemButtonPositions[i], pList_RandomPickemButtonPositions[i].Center(), pTexture_PickemButtonStates[0], pTexture_PickemButtonStates[1], pTexture_PickemButtonStates[2], pTexture_PickemButtonStates[3]);
				pButton_PickemButtons[i].SetControlName(sControlName_3Spin);
				pButton_PickemButtons[i].buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(HandleHHP_PickemPick);
				pButton_PickemButtons[i].SetEventID(i);
				pPallete_PickemButtons.AddButton(pButton_PickemButtons[i], false);
				pickemPrizes.Add(sControlName_3Spin);
			}
			// Add the next 10 for the 2 Spins
			for (i = 8; i < 18; i++)
			{
				pSprite_PickemPrizes[i] = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PickedPrizes);
				pSprite_PickemPrizes[i].SetFadeLevel(0f);
				pSprite_PickemPrizes[i].SetMidPositionXY(pList_RandomPickemButtonPositions[i].Center().x, pList_RandomPickemButtonPositions[i].Center().y - 0.00069444446f);
				pSprite_PickemPrizes[i].SetCurrentTile(4);// 0 is penny, 2 is one spin, 4 is 2 spin, 6 is 3 spin
				pButton_PickemButtons[i] = new HydraPhantomButton(pList_RandomPickemButtonPositions[i], pList_RandomPickemButtonPositions[i].Center(), pTexture_PickemButtonStates[0], pTexture_PickemButtonStates[1], pTexture_PickemButtonStates[2], pTexture_PickemButtonStates[3]);
				pButton_PickemButtons[i].SetControlName(sControlName_2Spin);
				pButton_PickemButtons[i].buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(HandleHHP_PickemPick);
				pButton_PickemButtons[i].SetEventID(i);
				pPallete_PickemButtons.AddButton(pButton_PickemButtons[i], false);
				pickemPrizes.Add(sControlName_2Spin);
			}
			// Add the next 7 for the one spins
			for (i = 18; i < iNumberOfPickemButtons; i++)
			{
				pSprite_PickemPrizes[i] = new PhantomSprite(assetMap_HotHotPenny.pTileMap_PickedPrizes);
				pSprite_PickemPrizes[i].SetFadeLevel(0f);
				pSprite_PickemPrizes[i].SetMidPositionXY(pList_RandomPickemButtonPositions[i].Center().x, pList_RandomPickemButtonPositions[i].Center().y - 0.00069444446f);
				pSprite_PickemPrizes[i].SetCurrentTile(2);// 0 is penny, 2 is one spin, 4 is 2 spin, 6 is 3 spin
				pButton_PickemButtons[i] = new HydraPhantomButton(pList_RandomPickemButtonPositions[i], pList_RandomPickemButtonPositions[i].Center(), pTexture_PickemButtonStates[0], pTexture_PickemButtonStates[1], pTexture_PickemButtonStates[2], pTexture_PickemButtonStates[3]);
				pButton_PickemButtons[i].SetControlName(sControlName_1Spin);
				pButton_PickemButtons[i].buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(HandleHHP_PickemPick);
				pButton_PickemButtons[i].SetEventID(i);
				pPallete_PickemButtons.AddButton(pButton_PickemButtons[i], false);
				pickemPrizes.Add(sControlName_1Spin);
			}

			// The palette stays hidden until InitPickemBonus turns it on.
			pPallete_PickemButtons.SetActive(false);
			pPallete_PickemButtons.SetVisible(false);
		}

		//
		// protected void InitCoords
		//
		protected override void InitCoords()
		{
			base.InitCoords();

			// setup coord base
			CoordsBank_HotHotPenny = assetMap_HotHotPenny.GetCoordLoader("HHP_UNITY_Coords");

			// Base Rect
			pRects_HotHotPennyCoords[0] = CoordsBank_HotHotPenny.GetRect("HHPBackground");
			pRects_HotHotPennyCoords[1] = CoordsBank_HotHotPenny.GetRect("HHPTopBanner");
			pRects_HotHotPennyCoords[2] = CoordsBank_HotHotPenny.GetRect("Picks_Left_Font_rect");
			pRects_HotHotPennyCoords[3] = CoordsBank_HotHotPenny.GetRect("Free_Spins_Font_rect");
			pRects_HotHotPennyCoords[4] = CoordsBank_HotHotPenny.GetRect("Total_Bet_Font_rect");
			pRects_HotHotPennyCoords[5] = CoordsBank_HotHotPenny.GetRect("Bonus_Won_Font_rect");
			pRects_HotHotPennyCoords[6] = CoordsBank_HotHotPenny.GetRect("Penny_Collected_Box_Bottom");
			pRects_HotHotPennyCoords[7] = CoordsBank_HotHotPenny.GetRect("Penny_Collected_Box_Mid");
			pRects_HotHotPennyCoords[8] = CoordsBank_HotHotPenny.GetRect("Penny_Collected_Box_Top");
			pRects_HotHotPennyCoords[9] = CoordsBank_HotHotPenny.GetRect("Free_Spins_Collected_Font_Rect_Top");
			pRects_HotHotPennyCoords[10] = CoordsBank_HotHotPenny.GetRect("Free_Spins_Collected_Font_Rect_Middle");
			pRects_HotHotPennyCoords[11] = CoordsBank_HotHotPenny.GetRect("Free_Spins_Collected_Font_Rect_Bottom");
			pRects_HotHotPennyCoords[12] = CoordsBank_HotHotPenny.GetRect("Test_Tile_Array");
			pRects_HotHotPennyCoords[13] = CoordsBank_HotHotPenny.GetRect("Top_Left_Array_Tile95x87");
			pRects_HotHotPennyCoords[14] = CoordsBank_HotHotPenny.GetRect("PicksAwarded");
			pRects_HotHotPennyCoords[15] = CoordsBank_HotHotPenny.GetRect("BonusWon");
			pRects_HotHotPennyCoords[16] = CoordsBank_HotHotPenny.GetRect("MoreSpinsAwarded");
			pRects_HotHotPennyCoords[17] = CoordsBank_HotHotPenny.GetRect("Spins");
			pRects_HotHotPennyCoords[18] = CoordsBank_HotHotPenny.GetRect("PlusPanel");
			pRects_HotHotPennyCoords[19] = CoordsBank_HotHotPenny.GetRect("Plus_Info_Draw_Rect");
			pRects_HotHotPennyCoords[20] = CoordsBank_HotHotPenny.GetRect("Spins_Font_Rect");
			pRects_HotHotPennyCoords[21] = CoordsBank_HotHotPenny.GetRect("Picks_Font_Rect");
			pRects_HotHotPennyCoords[22] = CoordsBank_HotHotPenny.GetRect("Bonus_Won_Font_Rect");
			pRects_HotHotPennyCoords[23] = CoordsBank_HotHotPenny.GetRect("More_Free_Spins_Font_Rect");

			// All The buttons in the pickem
			pRects_PickemButtons[0] = new PhantomRect(0.20703125f, 0.125f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[1] = new PhantomRect(0.28671876f, 0.125f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[2] = new PhantomRect(0.36875f, 0.125f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[3] = new PhantomRect(0.45078126f, 0.125f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[4] = new PhantomRect(0.53046876f, 0.125f, 0.07421875f, 0.12083333f);

			pRects_PickemButtons[5] = new PhantomRect(0.20703125f, 0.25972223f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[6] = new PhantomRect(0.28671876f, 0.25972223f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[7] = new PhantomRect(0.36875f, 0.25972223f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[8] = new PhantomRect(0.45078126f, 0.25972223f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[9] = new PhantomRect(0.53046876f, 0.25972223f, 0.07421875f, 0.12083333f);

			pRects_PickemButtons[10] = new PhantomRect(0.20703125f, 0.39444444f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[11] = new PhantomRect(0.28671876f, 0.39444444f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[12] = new PhantomRect(0.36875f, 0.39444444f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[13] = new PhantomRect(0.45078126f, 0.39444444f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[14] = new PhantomRect(0.53046876f, 0.39444444f, 0.07421875f, 0.12083333f);

			pRects_PickemButtons[15] = new PhantomRect(0.20703125f, 0.52916664f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[16] = new PhantomRect(0.28671876f, 0.52916664f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[17] = new PhantomRect(0.36875f, 0.52916664f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[18] = new PhantomRect(0.45078126f, 0.52916664f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[19] = new PhantomRect(0.53046876f, 0.52916664f, 0.07421875f, 0.12083333f);

			pRects_PickemButtons[20] = new PhantomRect(0.20703125f, 0.6638889f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[21] = new PhantomRect(0.28671876f, 0.6638889f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[22] = new PhantomRect(0.36875f, 0.6638889f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[23] = new PhantomRect(0.45078126f, 0.6638889f, 0.07421875f, 0.12083333f);
			pRects_PickemButtons[24] = new PhantomRect(0.53046876f, 0.6638889f, 0.07421875f, 0.12083333f);

			// Extra HHP Rects
			// The Tally Board
			pRects_ExtraHHPCoords[0] = new PhantomRect(0.1015625f, 0.07638889f, 0.8f, 0.7111111f);

			// The locations for the animations of the penny's if they are not on their respective X, Y locations
			// Penny Idle loop
			pPoints_PennyAnims[1] = new PhantomPoint(0.6851562f, 0.09861111f);
			pPoints_PennyAnims[0] = new PhantomPoint(0.7007812f, 0.08125f);
			pPoints_PennyAnims[2] = new PhantomPoint(0.7140625f, 0.15902779f);
			// Penny Picked
			pPoints_PennyAnims[3] = new PhantomPoint(0.47890624f, 0.2611111f);
			// Return to Pickem
			pPoints_PennyAnims[4] = new PhantomPoint(0.68828124f, 0.0875f);
			// Penny To Tally Stating point
			pPoints_PennyAnims[5] = new PhantomPoint(0.54609376f, 0.14375f);
			// Penny To Tally Middle point
			pPoints_PennyAnims[6] = new PhantomPoint(0.515625f, 0.43472221f);
			// Penny To Tally End point
			pPoints_PennyAnims[7] = new PhantomPoint(0.7140625f, 0.15902779f);
		}

		//
		// void InitCelebrations
		//
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			pSlotCelebrationManager = new HydraHotHotPennySlotCelebrations(ShowAsCash);

			// Initialize the respective win fonts
			pSlotCelebrationManager.InitWinFonts(GetWinMeterFont(), GetFSWinMeterFont(), GetWinMeterFontRect(), GetFSWinMeterRect());
		}

		//
		// PhantomSample SetReelStopSoundForHHPRespin
		//
		public virtual PhantomSample SetReelStopSoundForHHPRespin()
		{
			return (assetMap_HotHotPenny.pSample_REEL_STOP_01);
		}

		//
		// PhantomSample SetReelStopSoundForHHP
		//
		public virtual PhantomSample SetReelStopSoundForHHP()
		{
			return (assetMap_HotHotPenny.pSample_REEL_STOP_01);
		}

		//
		// void InitReelSet
		//
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			HydraReelSet set;
			int iReelID = 0;
			float fPaylineThickness = 9.0f;

			set = new HydraReelSet(true);

			// Attach the respective function stored within the function map
			set.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));

			set.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			set.SetReelSetID(iSetID);
			set.AttachPaylineShapes(paylines);
			set.AttachPaylineColors(paylineColors);
			set.SetBetPerLine(betPerLine);
			set.SetPaylinesBetCount(m_iPaylinesBetCount);
			for (iReelID = 0; iReelID < MAX_REELS_PER_SET; iReelID++)
			{
				HydraSlotReel reel;

				reel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], NUM_VISIBLE_ROWS_PER_REEL, GetClipRectForReelOnSet(iSetID, iReelID), true);
				set.Add(reel);
			}
			HydraPaylineRenderer renderer = new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);

			renderer.SetPaylineThickness(fPaylineThickness);
			set.AttachPaylineRenderer(renderer);

			// Set them active and visible depending on normal spins or free spins here
			if (iSetID == FREESPIN_REELSET_INDEX)
			{
				set.SetIsActive(false);
				set.SetIsVisible(false);
				set.SetDoBroadcastLineInfo(false);
			}
			else
			{
				set.SetIsActive(true);
				set.SetIsVisible(true);
				set.SetDoBroadcastLineInfo(true);
			}

			set.Init();
			pListReelSets.Add(set);
		}

		//
		// HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet
		//
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			switch (reelSetID)
			{
			// Base game
			case BASE_REELSET_INDEX:
				handler = HandleReelLandedEventForMainSet;
				break;
			// Free spins
			case FREESPIN_REELSET_INDEX:
				handler = HandleReelLandedEventForFreeSet;
				break;
			}
			// Any other set ID returns whatever handler was assigned last.
			return handler;
		}


		//
		// PhantomSample GetTrigSampleForHandleReelLanded
		//
		public virtual PhantomSample GetTrigSampleForHandleReelLanded(bool bDoingFS, int iNumberBonusSymbols)
		{
			return null;
		}

		//
		// void HandleReelLandedEventForMainSet
		//
		public virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelId)
		{
			int iNextReel;
			float fReelStopDistance = 250f;

			if (bDoingRespinBonus)
				SetReelStopSoundForHHPRespin ().Play ();
			else
				SetReelStopSoundForHHP ().Play ();


			// if we are attempting to stop a reel, and there are any bonus symbols on it, we must stop the next reel this reel lands
			if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelId) > 0)
			{
				// The count is by reel, not by symbol: a reel with two bonus symbols adds only 1.
				// ResetSpinBasedVariables clears it for each spin.
				iBonusLandedCount++;
				GetTrigSampleForHandleReelLanded(IsDoingFreeSpins, iBonusLandedCount).Play();
			}

			// Once 2 or more bonus symbols have landed during a respin, the stop distance for the
			// next reel grows from 250 to 2000 to build suspense.
			if (iBonusLandedCount >= 2 && GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_RESPIN)
			{
				fReelStopDistance = 2000f;
			}

			assetMap_HydraBase.pSample_reelstop.Play();

			if (!m_bDoingSkillStop)
			{
				// Each landing stops the next spinning reel, so reels stop one after another. Reel
				// 4 is the last one and has no next reel. Skill stops handle their own reel stops.
				if (iReelId < 4)
				{
					iNextReel = GetNextReelToStop(iSetID, iReelId);

					if (iNextReel != -1)
						pListReelSets[iSetID].StopReel(iNextReel, fReelStopDistance);
				}
			}
		}

		//
		// void HandleReelLandedEventForFreeSet
		//
		public virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
		{
			float fReelStopDistance = 250f;

			if (bDoingRespinBonus)
				SetReelStopSoundForHHPRespin ().Play ();
			else
				SetReelStopSoundForHHP ().Play ();

			// if we are attempting to stop a reel, and there are any bonus symbols on it, we must stop the next reel this reel lands
			if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
			{
				iBonusLandedCount++;
				GetTrigSampleForHandleReelLanded(IsDoingFreeSpins, iBonusLandedCount).Play();
			}

			if (iBonusLandedCount >= 2 && GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_RESPIN)
			{
				fReelStopDistance = 2000f;
			}

			if (iReelID < 4)
			{
				int iNextReel;

				iNextReel = GetNextReelToStop(iSetID, iReelID);

				if (iNextReel != -1)
					pListReelSets[iSetID].StopReel(iNextReel, fReelStopDistance);
			}

			// stop the respin sound if we are done
			if (iReelID == 4 && !bInstaSpinsEnabled)
			{
				pSprite_Timer.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), assetMap_HotHotPenny.pSample_hhp_respin2);
			}
		}

		//
		// int GetNextReelToStop
		//
		public virtual int GetNextReelToStop(int iSetID, int iReelID)
		{
			int i;

			// Returns the first spinning reel after iReelID, or -1 if none is spinning.
			for (i = iReelID + 1; i < pListReelSets[iSetID].GetNumberOfReels(); i++)
			{
				if (pListReelSets[iSetID].GetHydraSlotReel(i).IsSpinning())
					return (i);
			}

			return (-1);
		}

		//
		// PhantomRect GetClipRectForReelOnSet
		//
		public virtual PhantomRect GetClipRectForReelOnSet(int reelSetID, int reelID)
		{
			return new PhantomRect(0, 0, 0, 0);
		}

		//
		// void InitPostAssetVariables
		//
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Allow or don't allow line changing, you would pick this based on when you get a choice to see lines you want to see
			bAllowLineChanging = false;

			// Any events you want to happen only once
			float fTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_PennyIdleLoopReels.QueueFade(fTime, 0f, 1f, 200f);
			pSprite_PennyIdleLoopReels.QueueStartAnimation(fTime + 200f);

			// Plays the hot-bet intro once, after assets load.
			InitHotHotModeInBonus();
			// The cheat always starts off, whatever value it held before.
			CONFIG_bCheatPickemPrizes = false;
		}

		//
		// void RenderBonusRound
		//
		public override void RenderBonusRound()
		{
			RenderReelStuff();
			// Render the sprites that we're going to use here
			pSprite_Pickem_Background.Update();
			pSprite_Pickem_Background.Draw();

			pSprite_Pickem_HHPTopBanner.Update();
			pSprite_Pickem_HHPTopBanner.Draw();

			// Pennies Collected
			int i;
			for (i = 0; i < 3; i++)
			{
				pSprite_PennyOverlaysBG[i].Update();
				pSprite_PennyOverlaysBG[i].Draw();
			}
			for (i = 0; i < 3; i++)
			{
				pSprite_PennyOverlays[i].Update();
				pSprite_PennyOverlays[i].Draw();
			}

			// Picks Left Font
			pSprite_Pickem_PicksLeftFont.SetText(iNumberOfPicksForPickem.ToString());
			pSprite_Pickem_PicksLeftFont.Update();
			pSprite_Pickem_PicksLeftFont.Draw();

			// Total Bet Font
			string sTempString = PhantomSlotUtil.GetCreditsString(GetTotalBetAmount(true), (SlotMachineDenominations)m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
			pSprite_Pickem_TotalBetFont.SetText(sTempString);
			pSprite_Pickem_TotalBetFont.Update();
			pSprite_Pickem_TotalBetFont.Draw();

			// Free Spins (How many are awarded)
			pSprite_Pickem_FreeSpinsFont.SetText((iNumberOfFSAwarded + iNumberOfFSForCoins).ToString());
			pSprite_Pickem_FreeSpinsFont.Update();
			pSprite_Pickem_FreeSpinsFont.Draw();

			// Bonus Won Font (offset by total spins won so far
			sTempString = PhantomSlotUtil.GetCreditsString(iFreeSpinWinOffset, (SlotMachineDenominations)m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
			pSprite_Pickem_BonusWonFont.SetText(sTempString);
			pSprite_Pickem_BonusWonFont.Update();
			pSprite_Pickem_BonusWonFont.Draw();

			// Pickem Buttons
			for (i = 0; i < 25; i++)
			{
				pSprite_PickemBonusButtomImages[i].Update();
				pSprite_PickemBonusButtomImages[i].Draw();
			}
			pPallete_PickemButtons.Update();
			pPallete_PickemButtons.Draw(null);


			// Free Spin Counts
			for (i = 0; i < 25; i++)
			{
				pSprite_PickemPrizes[i].Update();
				pSprite_PickemPrizes[i].Draw();
			}
			// Draw Coin Fills
			for (i = 0; i < 25; i++)
			{
				pSprite_PickedCoinPrize[i].Update();
				pSprite_PickedCoinPrize[i].Draw();
			}
			// Draw Spin Fills
			for (i = 0; i < 25; i++)
			{
				pSprite_PickedSpinsPrize[i].Update();
				pSprite_PickedSpinsPrize[i].Draw();
			}

			// PennyIdleLoop Pick
			pSprite_PennyIdleLoopPick.Update();
			pSprite_PennyIdleLoopPick.Draw();

			// PennyPickCircle
			pSprite_PennyPickCircle.Update();
			pSprite_PennyPickCircle.Draw();

			// PennyPickReturn
			pSprite_PennyPickReturn.Update();
			pSprite_PennyPickReturn.Draw();

			// Tally Board
			pSprite_TallyBoard.Update();
			pSprite_TallyBoard.Draw();

			// FS awarded and font
			pSprite_Pickem_FSAwarded.Update();
			pSprite_Pickem_FSAwarded.Draw();

			pSprite_Pickem_FSAwardedFont.Update();
			pSprite_Pickem_FSAwardedFont.Draw();

			// Draw the TransIn Assets
			pSprite_TransIn_Spins.Update();
			pSprite_TransIn_Spins.Draw();

			pSprite_TransIn_PicksAwarded.Update();
			pSprite_TransIn_PicksAwarded.Draw();

			pSprite_TransIn_PlusPanel.Update();
			pSprite_TransIn_PlusPanel.Draw();

			pSprite_TransIn_SpinsText.Update();
			pSprite_TransIn_SpinsText.Draw();

			pSprite_TransIn_PicksText.Update();
			pSprite_TransIn_PicksText.Draw();

			pSprite_TransIn_PlusPanelText.Update();
			pSprite_TransIn_PlusPanelText.Draw();

			pSprite_TransIn_PlusPanelCredz.Update();
			pSprite_TransIn_PlusPanelCredz.Draw();

			pSprite_TransIn_PlusPanelBonusSyms.Update();
			pSprite_TransIn_PlusPanelBonusSyms.Draw();

			pSprite_TransIn_TallyFireTop.Update();
			pSprite_TransIn_TallyFireTop.Draw();

			pSprite_TransIn_TallyFireMid.Update();
			pSprite_TransIn_TallyFireMid.Draw();

			pSprite_TransIn_TallyFireBot.Update();
			pSprite_TransIn_TallyFireBot.Draw();

			// Draw the TransOut Assets
			pSprite_TransOut_BonusWon.Update();
			pSprite_TransOut_BonusWon.Draw();

			pSprite_TransOut_BonusWonText.Update();
			pSprite_TransOut_BonusWonText.Draw();

			pSprite_TransOut_TallyTextFire.Update();
			pSprite_TransOut_TallyTextFire.Draw();

			// More Spins Awarded
			pSprite_MoreSpinsAwardedFont.Update();
			pSprite_MoreSpinsAwardedFont.Draw();

			pSprite_MoreSpinsAwarded.Update();
			pSprite_MoreSpinsAwarded.Draw();

			// Idle Tally ( final state )
			pSprite_PennyIdleLoopTally.Update();
			pSprite_PennyIdleLoopTally.Draw();

			// Penny to Tally
			pSprite_PennyToTallyStart.Update();
			pSprite_PennyToTallyStart.Draw();

			pSprite_PennyToTallyMiddle.Update();
			pSprite_PennyToTallyMiddle.Draw();

			pSprite_PennyToTallyEnd.Update();
			pSprite_PennyToTallyEnd.Draw();
		}

		protected override void RenderCelebrations()
		{
			base.RenderCelebrations();

			// explode
			pSprite_Explode.Update();
			pSprite_Explode.Draw();

			// White Flash
			pSprite_WhiteFlash.Update();
			pSprite_WhiteFlash.Draw();
		}

		//
		// void RenderReelPlateLayer
		//
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			// Dummy timer sprite
			pSprite_Timer.Update();

			// Hot bet button flames
			pSprite_HotBetButtonFlame.Update();
			pSprite_HotBetButtonFlame.Draw();

			// Hot bet titles
			if (pSprite_HotHotPennyButton != null)
			{
				pSprite_HotHotPennyButton.Update();
				pSprite_HotHotPennyButton.Draw();
			}
			if (pSprite_HotHotPennyTitle != null)
			{
				pSprite_HotHotPennyTitle.Update();
				pSprite_HotHotPennyTitle.Draw();
			}

			// Hot bet reel frame
			pSprite_HotBetReelFrame.Update();
			pSprite_HotBetReelFrame.Draw();

			// Hot bet reel flames
			pSprite_HotBetReelFlame.Update();
			pSprite_HotBetReelFlame.Draw();

			// Hot bet titles
			pSprite_HotBetTitle.Update();
			pSprite_HotBetTitle.Draw();

			// Res text
			pSprite_RespinText.Update();
			pSprite_RespinText.Draw();

			// Penny Idle animation
			pSprite_PennyIdleLoopReels.Update();
			pSprite_PennyIdleLoopReels.Draw();
		}

		//
		// void RenderGameOverlay
		//
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			// Draw the dummy sprite 
			pSprite_PickemDummy.Update();

			// Penny Idle animation
			pSprite_PennyIdleLoopReels.Update();
			pSprite_PennyIdleLoopReels.Draw();

			for (int i = 0; i < MAX_REELS_PER_SET; i++)
			{
				pSprite_RespinReelFire[i].Update();
				pSprite_RespinReelFire[i].Draw();
			}
		}

		//
		// void RenderReelStuff
		//
		protected virtual void RenderReelStuff()
		{
			// Reels are drawn under the pickem, since RenderBonusRound draws the pickem layers
			// after this.
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
		}

		//
		// void ResetSpinBasedVariables
		//
		protected override void ResetSpinBasedVariables()
		{
			int i, j, iSymbolStopIndex;

			// The set and master list are read before base.ResetSpinBasedVariables, so they
			// describe the reel set in use when the reset begins.
			int iReelSetID = GetAppropriateReelSet();
			HydraSymbol[] symbolList = GetSymbolMasterList(iReelSetID);

			base.ResetSpinBasedVariables();

			// show all of the symbol graphics, since after a bonus round they might be all over the place (reels can disappear)
			if (!IsDoingFreeSpins)
			{
				SetBonusSymbolAnimation();
			}
			// Reset the number of Bonus Symbols (for multipliers) to 0
			iBonusLandedCount = 0;

			// set the image indicies
			for (i = 0; i < GetSymbolCount(); i++)
			{
				// The last argument is false, so the base frames are set and any frames left from
				// a respin are undone.
				symbolList[i].GetAnimatingComposition().SetStaticFrame(GetStaticFrameForSymbol(i, iReelSetID, false));
			}

			// don't forget to set each of the images to the right frame, so when we highlight, we don't get frame randomizations
			for (i = 0; i < MAX_REELS_PER_SET; i++)
			{
				for (j = 0; j < MAX_VISIBLE_ROWS_PER_REEL; j++)
				{
					iSymbolStopIndex = pListReelSets[iReelSetID].GetSymbolImageIndex(i, j);
					pListReelSets[iReelSetID].GetHydraSymbolImage(i, j).GetAnimatingComposition().SetStaticFrame(GetStaticFrameForSymbol(iSymbolStopIndex, iReelSetID, false));
				}
			}
		}

		//
		// void PreSpinCleanUp
		//
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();

			bNeedsToDoScatterPayout = true;
		}

		//
		// void SetScatterPayout
		//
		public override void SetScatterPayout()
		{
			// Scatter payouts are skipped while a respin is pending; see bNeedsToDoScatterPayout.
			if (bNeedsToDoScatterPayout)
				base.SetScatterPayout();
			else
				return ;
		}

		//
		// float GetTransitionOutOfBonusRoundDuration
		//
		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 10f;
		}
		//
		// float GetTransitionIntoFreeSpinsFadeDuration
		//
		public override float GetTransitionIntoFreeSpinsFadeDuration()
		{
			return 10f;
		}

		//
		// float GetTransitionOutOfFreeSpinModeDuration
		//
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 10f;
		}

		//
		// float GetTransitionOutOfFreeSpinsFadeDuration
		//
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 10f;
		}

		//
		// void SetBonusSymbolAnimation
		//
		protected virtual void SetBonusSymbolAnimation()
		{
			//overrride this function if you want to determine which bonus symbol to use and initialize the animation
		}


		//
		// void SetScatterSymbolAnimation
		//
		protected virtual void SetScatterSymbolAnimation()
		{
			//overrride this function if you want to determine which scatter symbol to use and initialize the animation
		}


		//
		// void AddPickemBonusToQueue
		//
		protected virtual void AddPickemBonusToQueue()
		{
			BonusInformation bonus = new BonusInformation();

			bonus.eTaskType 					= BonusRoundTasks.BONUS;
			bonus.iUniqueID 					= PhantomSlotConsts.BONUSTYPE_PICKEMBONUS;
			bonus.fTimeToShowTriggered			= 0f;
			bonus.fTimeToTransitionOutOf		= 0f;
			bonus.m_bUsePayoutTaskQueue			= false;
			bonus.bNeedsToShowPaylineInfo		= false;

			AddBonusToQueue(bonus, GetRelevantTaskQueue());
		}

		//
		// void InitBonusTriggered
		//
		public override void InitBonusTriggered()
		{
			if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_PICKEMTRANSIN)
			{
				pSprite_Timer.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), assetMap_HotHotPenny.pSample_hhp_respin2);
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_RETRIGGER)
			{
				pSprite_Timer.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), assetMap_HotHotPenny.pSample_hhp_respin2);
			}
		}

		//
		// void AddTransInPickemBonusToQueue
		//
		protected virtual void AddTransInPickemBonusToQueue()
		{
			BonusInformation bonus = new BonusInformation();

			bonus.bHideHUDItems 				= false;
			bonus.bNeedsToShowPaylineInfo		= false;
			bonus.bNeedToShowTriggeredText		= true;
			bonus.eTaskType 					= BonusRoundTasks.BONUS;
			bonus.iUniqueID 					= PhantomSlotConsts.BONUSTYPE_PICKEMTRANSIN;
			bonus.fTimeToShowTriggered			= 100f;
			bonus.fTimeToTransitionOutOf		= 100f;
			bonus.m_bUsePayoutTaskQueue			= false;
			bonus.iFreeSpinCount				= GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());

			bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(bonus, GetAppropriateReelSet());

			AddBonusToQueue(bonus, GetRelevantTaskQueue());
		}

		//
		// void SetWinningLinesForBonus
		//
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int _iSetID)
		{
			PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol symbol = null;
			int iCol, iRow, iSetID = _iSetID;

			WinningLineInfo winningLine;
			winningLine = new WinningLineInfo();
			winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (iCol = 0; iCol < pListReelSets[iSetID].GetNumberOfReels(); iCol++)
			{
				// Visible rows are indexed from 1, so row 0 is the hidden row above the window.
				// GetNumberOfBonusSymbolsOnReel uses the same range.
				for (iRow = 1; iRow < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iCol) + 1; iRow++)
				{
					symbol = pListReelSets[iSetID].GetHydraSymbolImage(iCol, iRow);
					if (symbol.IsBonusSymbol())
					{
						winningLine.AddSymbolOfInterest(iCol, iRow);
						winningLine.SetWinningHydraSymbol(symbol);
						winningSymbols.Add(symbol);

					}
				}
			}

			winningLine.winningSymbolCount = winningSymbols.Size();
			winningLine.SetSymbolsInPayline(winningSymbols);

			winningLine.payboxColor = GetBonusPayboxColor();
			// Fill the Bonus Info with the apppropriate payouts win lines, and add it to the line
			if (pBonusInfo.bNeedsToShowPaylineInfo)
				pListReelSets[iSetID].AddWinningLine(winningLine);
			pBonusInfo.line = winningLine;
		}

		//
		// void AddFreeSpinsBonusToQueue
		//
		protected virtual void AddFreeSpinsBonusToQueue()
		{
			BonusInformation bonus = new BonusInformation();

			bonus.bHideHUDItems 				= false;
			bonus.bNeedsToShowPaylineInfo		= true;
			bonus.bNeedToShowTriggeredText		= true;
			bonus.eTaskType 					= BonusRoundTasks.FREE_SPINS;
			// Raw unique ID 93, unlike the other bonuses, which use named constants.
			bonus.iUniqueID 					= 93;
			bonus.fTimeToShowTriggered			= 10f;
			bonus.fTimeToTransitionOutOf		= 10f;
			bonus.m_bUsePayoutTaskQueue			= true;
			bonus.iFreeSpinCount				= GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());

			bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			// The winning line is filled in after the bonus is queued. bNeedsToShowPaylineInfo is
			// true here, so the line is added to the reel set.
			AddBonusToQueue(bonus, GetRelevantTaskQueue());
			SetWinningLinesForBonus(bonus, GetAppropriateReelSet());
		}

		//
		// void AddPayoutEventToQueue
		//
		protected virtual void AddPayoutEventToQueue()
		{
			BonusInformation bonus = new BonusInformation();

			bonus.eTaskType = BonusRoundTasks.PAYOUT;
			bonus.bAddPaylinePayoutsEvent = false;
			bonus.bAddScatterPayoutsEvent = true;
			bonus.bAddBonusOnlyPayoutEvent = true;

			AddBonusToQueue(bonus, GetRelevantTaskQueue());
		}

		//
		// void AddRespinBonusToQueue
		//
		protected virtual void AddRespinBonusToQueue()
		{
			BonusInformation bonus = new BonusInformation();

			bonus.eTaskType 					= BonusRoundTasks.BONUS;
			bonus.iUniqueID 					= PhantomSlotConsts.BONUSTYPE_RESPIN;
			bonus.fTimeToShowTriggered			= 0f;
			bonus.fTimeToTransitionOutOf		= 0f;
			bonus.m_bUsePayoutTaskQueue			= false;
			bonus.bNeedsToShowPaylineInfo		= false;
			bonus.bNeedToShowTriggeredText		= false;

			AddBonusToQueue(bonus, GetRelevantTaskQueue());
		}

		//
		// void AddTransOutFSBonusToQueue
		//
		protected virtual void AddTransOutFSBonusToQueue()
		{
			BonusInformation bonus = new BonusInformation();

			bonus.bHideHUDItems 		= false;
			bonus.bNeedsToShowPaylineInfo	= true;
			bonus.bNeedToShowTriggeredText	= true;
			bonus.eTaskType 			= BonusRoundTasks.BONUS;
			bonus.iUniqueID 			= PhantomSlotConsts.BONUSTYPE_TRANSITIONOUTBONUS;
			// Insta-spins cut the trigger and exit times from 150 to 10.
			bonus.fTimeToShowTriggered		= bInstaSpinsEnabled ? 10f : 150f;
			bonus.fTimeToTransitionOutOf	= bInstaSpinsEnabled ? 10f : 150f;
			bonus.m_bUsePayoutTaskQueue 	= false;
			bonus.iFreeSpinCount		= GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());

			bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(bonus, GetRelevantTaskQueue());
		}

		//
		// void AddRetriggerBonusToQueue
		//
		protected virtual void AddRetriggerBonusToQueue()
		{
			BonusInformation bonus = new BonusInformation();

			bonus.bHideHUDItems 		= false;
			bonus.bNeedsToShowPaylineInfo	= true;
			bonus.bNeedToShowTriggeredText	= true;
			bonus.eTaskType 			= BonusRoundTasks.BONUS;
			bonus.iUniqueID 			= PhantomSlotConsts.BONUSTYPE_RETRIGGER;
			bonus.fTimeToShowTriggered		= bInstaSpinsEnabled ? 10f : 150f;
			bonus.fTimeToTransitionOutOf	= bInstaSpinsEnabled ? 10f : 150f;
			bonus.m_bUsePayoutTaskQueue 	= false;
			bonus.iFreeSpinCount		= GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());

			bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			// We don't want this bonus to go through the queue fashion, otherwise some wierd graphical glitches and bugs occur
			GetRelevantTaskQueue().PushFront(bonus);
		}

		//
		// float GetTimeToShowTriggeredForBonus
		//
		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			// 3000 ms in normal play, 10 ms with insta-spins.
			return bInstaSpinsEnabled ? 10f : 3000f;
		}

		//
		// float GetTimeToTransitionOutOfForBonus
		//
		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			return bInstaSpinsEnabled ? 10f : 3000f;
		}

		//
		// int GetNumberOfFreeSpinsAwarded
		//
		protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID)
		{
			return 8;
		}

		//
		// int GetBonusSymbol
		//
		protected virtual int GetBonusSymbol()
		{
			return -1;
		}

		//
		// float TallyBoardAppears
		//
		public virtual float TallyBoardAppears(float fTime)
		{
			// Queues fade 0→1 and scale 0→1.1→1. Returns fTime + 500, when the overshoot starts to
			// settle, so callers overlap with the last 250 ms.
			if (!bInstaSpinsEnabled)
			{
				pSprite_TallyBoard.QueueFade(fTime, 0f, 1f, 250f);

				// Scale from 0 to 1.1
				pSprite_TallyBoard.QueueScale(fTime, 0f, 1.1f, 500f);

				fTime += 500f;
				// Scale from 1.1 to 1
				pSprite_TallyBoard.QueueScale(fTime, 1.1f, 1f, 250f);
			}

			return (fTime);
		}

		//
		// float TallyBoardDisapears
		//
		public virtual float TallyBoardDisapears(float fTime, float fDelay)
		{
			// Fade and scale run together over fDelay. The returned start time is unchanged, so
			// anything queued after this overlaps the shrink.
			if (!bInstaSpinsEnabled)
			{
				pSprite_TallyBoard.QueueFade(fTime, 1f, 0f, fDelay);
				pSprite_TallyBoard.QueueScale(fTime, 1f, 0f, fDelay);
			}

			return (fTime);
		}

		//
		// void UpdatePennyOverlays
		//
		protected void UpdatePennyOverlays(int iNumPicksInPickem, int iNumCoinsPicked)
		{
			// Greys out the penny slots that can no longer be filled. With 0 pennies and 2 picks
			// left, the third slot cannot be reached; with 1 pick left, the second slot is out
			// too. With 1 penny and 1 pick left, only the third slot is lost.
			if (iNumCoinsPicked == 0)
			{
				if (iNumPicksInPickem == 2)
				{
					pSprite_PennyOverlays[2].SetCurrentTile(3);
					pSprite_PennyOverlaysBG[2].SetCurrentTile(1);
				}

				if (iNumPicksInPickem == 1)
				{
					pSprite_PennyOverlays[1].SetCurrentTile(1);
					pSprite_PennyOverlaysBG[1].SetCurrentTile(1);
				}
			}

			if (iNumCoinsPicked == 1)
			{
				if (iNumPicksInPickem == 1)
				{
					pSprite_PennyOverlays[2].SetCurrentTile(3);
					pSprite_PennyOverlaysBG[2].SetCurrentTile(1);
				}
			}
		}

		//
		// void HandleHHP_PickemPick
		//
		protected void HandleHHP_PickemPick(ButtonEvent be)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fWaitTimeOffset = 350f;

			// Play the pickem established sound
			assetMap_HotHotPenny.pSample_hhp_touch.Play();

			pButton_PickemButtons[be.eventID].SetEnabled(false);
			pButton_PickemButtons[be.eventID].SetVisible(false);

			// Hide the image underneath
			pSprite_PickemBonusButtomImages[be.eventID].SetFadeLevel(0f);

			// Set the state of the button pushed and mark it as picked
			bHasPickedPickemButton[be.eventID] = true;

			// Decrement before UpdatePennyOverlays and the message branches below, since both read
			// the number of picks left after this one.
			iNumberOfPicksForPickem--;
			if (be.controlName == sControlName_Penny)
				iNumberOfPennyPicks++;
			// Update the penny overlays
			UpdatePennyOverlays(iNumberOfPicksForPickem, iNumberOfPennyPicks);
			if (be.controlName == sControlName_Penny)
			{
				fTime += fWaitTimeOffset;
				// Set the Pennypick circle at it's original position for animations to be able to happen
				pSprite_PennyPickCircle.SetMidPosition(pPoints_PennyAnims[3]);

				// Handle Coin pick
				if (!bInstaSpinsEnabled)
				{
					pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_penny_award_2);
				}

				PhantomPoint coinPickMovePosition = new PhantomPoint(0.43125f, 0.36805555f);
				if (!bInstaSpinsEnabled)
				{
					pSprite_PickedCoinPrize[be.eventID].QueueFade(fTime, 0f, 1f, 1f);
					pSprite_PickedCoinPrize[be.eventID].QueueTileMapAnimation(fTime, 0, 15, 16f);
					pSprite_PennyIdleLoopPick.QueueFade(fTime, 1f, 0f, 10f);
					pSprite_PennyPickCircle.QueueFade(fTime, 0f, 1f, 10f);
					pSprite_PennyPickCircle.QueueTileMapAnimation(fTime, 0, 11, 16f);
					pSprite_PennyPickCircle.QueueMove(fTime, pPoints_PennyAnims[3], coinPickMovePosition, 313f);
					pSprite_PennyPickCircle.QueueFade(fTime + 750f, 1f, 0f, 10f);
					pSprite_PennyPickReturn.QueueFade(fTime + 750f, 0f, 1f, 10f);
					pSprite_PennyPickReturn.QueueTileMapAnimation(fTime + 750f, 0, 6, 16f);
					pSprite_PennyPickReturn.QueueFade(fTime + 1188f, 1f, 0f, 10f);
					pSprite_PennyIdleLoopPick.QueueFade(fTime + 1188f, 0f, 1f, 10f);
					fTime += 1000f;
					pSprite_PickedCoinPrize[be.eventID].QueueFade(fTime, 1f, 0f, 10f);
				}

				// Coin spins follow the running penny count and replace the earlier value rather
				// than adding to it: 1 penny gives 5, 2 give 10, 3 give 30.
				if (iNumberOfPennyPicks == 1)
				{
					iNumberOfFSForCoins = 5;
					pSprite_PennyOverlaysBG[0].SetCurrentTile(2);
				}
				else if (iNumberOfPennyPicks == 2)
				{
					iNumberOfFSForCoins = 10;
					pSprite_PennyOverlaysBG[0].SetCurrentTile(0);
					pSprite_PennyOverlaysBG[1].SetCurrentTile(2);
				}
				else if (iNumberOfPennyPicks == 3)
				{
					FireThreePennyPickEvent();
					iNumberOfFSForCoins = 30;
					pSprite_PennyOverlaysBG[0].SetCurrentTile(0);
					pSprite_PennyOverlaysBG[1].SetCurrentTile(0);
					pSprite_PennyOverlaysBG[2].SetCurrentTile(2);
				}
			}
			else
			{
				fTime += fWaitTimeOffset;

				if (!bInstaSpinsEnabled)
				{
					pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_penny_award);
					pSprite_PickedSpinsPrize[be.eventID].QueueFade(fTime, 0f, 1f, 1f);
					pSprite_PickedSpinsPrize[be.eventID].QueueTileMapAnimation(fTime, 0, 20, 16f);
					fTime += 875f + 437.5f;
					pSprite_PickedSpinsPrize[be.eventID].QueueFade(fTime, 1f, 0f, 10f);
				}

				if (be.controlName == sControlName_1Spin)
					iNumberOfFSAwarded += 1;
				else if (be.controlName == sControlName_2Spin)
					iNumberOfFSAwarded += 2;
				else if (be.controlName == sControlName_3Spin)
					iNumberOfFSAwarded += 3;
			}

			// Handle the sequential messages
			if (iNumberOfPicksForPickem >= 3)
			{
				if (!bInstaSpinsEnabled)
				{
					pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_en_US_instruct_03);
				}
			}
			else if (iNumberOfPicksForPickem == 2)
			{
				if (!bInstaSpinsEnabled)
				{
					pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_en_US_instruct_04);
				}
			}
			else if (iNumberOfPicksForPickem == 1)
			{
				if (!bInstaSpinsEnabled)
				{
					pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_en_US_instruct_06);
				}
			}
			else if (iNumberOfPicksForPickem == 0)
			{
				if (!bInstaSpinsEnabled)
				{
					if (iNumberOfPennyPicks == 1)
						pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_en_US_penny_speech_02);
					else if (iNumberOfPennyPicks == 2)
						pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_en_US_outro_01);
					else if (iNumberOfPennyPicks == 3)
						pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_en_US_end_02);
				}

				// Disabling the palette here ends the insta-spins pick loop in InitPickemBonus and
				// stops any further taps.
				pPallete_PickemButtons.SetActive(false);
				if (iNumberOfPennyPicks != 1)
				{
					pSprite_PennyOverlays[0].SetCurrentTile(5);
					pSprite_PennyOverlaysBG[0].SetCurrentTile(1);
				}

				if (iNumberOfPennyPicks != 2)
				{
					pSprite_PennyOverlays[1].SetCurrentTile(1);
					pSprite_PennyOverlaysBG[1].SetCurrentTile(1);
				}

				if (iNumberOfPennyPicks == 1)
				{
					pSprite_PennyOverlays[0].SetCurrentTile(4);
					pSprite_PennyOverlaysBG[0].SetCurrentTile(2);
				}
				if (iNumberOfPennyPicks == 2)
				{
					pSprite_PennyOverlays[0].SetCurrentTile(4);
					pSprite_PennyOverlays[1].SetCurrentTile(0);
					pSprite_PennyOverlaysBG[0].SetCurrentTile(0);
					pSprite_PennyOverlaysBG[1].SetCurrentTile(2);
				}
				if (iNumberOfPennyPicks == 3)
				{
					pSprite_PennyOverlays[0].SetCurrentTile(4);
					pSprite_PennyOverlays[1].SetCurrentTile(0);
					pSprite_PennyOverlays[2].SetCurrentTile(2);
					pSprite_PennyOverlaysBG[0].SetCurrentTile(0);
					pSprite_PennyOverlaysBG[1].SetCurrentTile(0);
					pSprite_PennyOverlaysBG[2].SetCurrentTile(2);
				}
			}

			if (!bInstaSpinsEnabled)
			{
				// The fade duration is 0, so the prize under the button snaps to full at fTime,
				// after the reveal animation.
				pSprite_PickemPrizes[be.eventID].QueueFade(fTime, pSprite_PickemPrizes[be.eventID].GetFadeLevel(), 1f, 0f);
			}
		}

		//
		// void FireThreePennyPickEvent
		//
		public virtual void FireThreePennyPickEvent()
		{
		}

		//
		// void InitBonus
		//
		public override void InitBonus()
		{
			if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_RESPIN)
			{
				InitRespinBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_PICKEMTRANSIN)
			{
				InitPickemTransInBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_PICKEMBONUS)
			{
				InitPickemBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_RETRIGGER)
			{
				InitRetriggerBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_TRANSITIONOUTBONUS)
			{
				InitTransitionOutBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_HOTHOTMODEINBONUS)
			{
				InitHotHotModeInBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_HOTHOTMODEOUTBONUS)
			{
				InitHotHotModeOutBonus();
			}
		}

		//
		// void InitRespinBonus
		//
		protected virtual void InitRespinBonus()
		{
			// Use this type to distinguish between movements
			bDoingRespinBonus = true;

			int i, j, iSymbolStopIndex;
			int iReelSetID = GetAppropriateReelSet();

			float fTime = PhantomUtil.PhantomGetTimeMS();

			HydraSymbol[] symbolList = GetSymbolMasterList(iReelSetID);

			if (!bInstaSpinsEnabled)
			{
				pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_respin2);
			}

			if (!IsDoingFreeSpins)
			{
				pSprite_HotHotPennyTitle.QueueFade(fTime, 1f, 0f, 1f);
				pSprite_RespinText.QueueFade(fTime, 0f, 1f, 1f);
			}

			// stop payline cycling on all information
			EndPaylineCycling();
			ClearWinningLines();

			// set the image indicies
			for (i = 0; i < GetSymbolCount(); i++)
			{
				symbolList[i].GetAnimatingComposition().SetStaticFrame(GetStaticFrameForSymbol(i, iReelSetID, true));
			}

			// Do the fire and re-spins
			for (i = 0; i < MAX_REELS_PER_SET; i++)
			{
				// Reels with no bonus symbol spin again. Reels holding a bonus symbol stay put and
				// get the fire overlay.
				if (GetNumberOfBonusSymbolsOnReel(iReelSetID, i) == 0)
				{
					// don't forget to set each of the images to the right frame, so when we highlight, we don't get frame randomizations
					for (j = 0; j < MAX_VISIBLE_ROWS_PER_REEL; j++)
					{
						iSymbolStopIndex = pListReelSets[iReelSetID].GetSymbolImageIndex(i, j);
						pListReelSets[iReelSetID].GetHydraSymbolImage(i, j).GetAnimatingComposition().SetStaticFrame(GetStaticFrameForSymbol(iSymbolStopIndex, iReelSetID, true));
					}
				}
				else
				{
					if (!bInstaSpinsEnabled)
					{
						pSprite_RespinReelFire[i].QueueFade(fTime, 0f, 1f, 1f);
						pSprite_RespinReelFire[i].QueueStartAnimation(fTime);
					}
				}
			}

			for (i = 0; i < pListReelSets[iReelSetID].GetNumberOfReels(); i++)
			{
				int iStopPosition;

				if (GetNumberOfBonusSymbolsOnReel(iReelSetID, i) == 0)
				{
					// The stop is taken before the branch, so the math model advances once for
					// each respun reel in both modes. With insta-spins the reel jumps there and
					// fires its landed event at once.
					iStopPosition = this.mathModel.GetNextReelStop(iReelSetID, i);

					if (!bInstaSpinsEnabled)
						pListReelSets[iReelSetID].SpinReel(i, fTime, this.mathModel);
					else
					{
						pListReelSets[iReelSetID].GetHydraSlotReel(i).SetReelPosition(iStopPosition);
						pListReelSets[iReelSetID].HandleReelLandedEvent(i);
					}
				}
			}

			// Starts the stop chain at the first spinning reel. Each landed handler then stops the
			// next spinning reel. Index -1 makes GetNextReelToStop search from reel 0.
			if (!bInstaSpinsEnabled)
				pListReelSets[iReelSetID].GetHydraSlotReel(GetNextReelToStop(iReelSetID, -1)).Stop(2000);
		}

		//
		// int GetNumberOfBonusSymbolsOnReel
		//
		protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			int iNumberOfBonusSymbols = 0;

			int iRow;

			// Counts each visible bonus symbol on one reel, using the same row range as
			// SetWinningLinesForBonus.
			for (iRow = 1; iRow <= pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID); iRow++)
            {
				HydraSymbol symbol = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, iRow);
				if (symbol.IsBonusSymbol())
				{
					iNumberOfBonusSymbols++;
				}
			}

			return (iNumberOfBonusSymbols);
		}

		//
		// HydraSymbol[] GetSymbolMasterList
		//
		protected virtual HydraSymbol[] GetSymbolMasterList(int iReelSet)
		{
			//overrride this function if you would like to init animations for symbols on a specific reel set
			// do so in a linear fashion
			return null;
		}

		//
		// int GetSymbolCount
		//
		protected virtual int GetSymbolCount()
		{
			// Overrride this function if needed

			// get the count of symbols in this game
			return -1;
		}

		//
		// int GetStaticFrameForSymbol
		//
		protected virtual int GetStaticFrameForSymbol(int iSymbolInput, int iReelSetInput, bool bIsSymbolBlueVersion)
		{
			//
			// Overrride these functions if necesary
			//

			// Set the static frame you would like for a specific symbol
			return -1;
		}

		//
		// void InitPickemTransInBonus
		//
		protected virtual void InitPickemTransInBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			string sTempString = string.Empty;
			string sStringForSym = string.Empty;
			long iCashAmount = 0;

			if (!bInstaSpinsEnabled)
			{
				pSprite_TransIn_PicksAwarded.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_music_intro);
			}

			// Shows the fixed 8 base spins. Keep this in step with GetNumberOfFreeSpinsAwarded.
			pSprite_TransIn_SpinsText.SetText("8");
			pSprite_TransIn_PicksText.SetText(iNumberOfBonusSymbolsAtFSTrig.ToString());

			// setup strings for the triggered text, depending on the number of scatters
			switch (iNumberOfBonusSymbolsAtFSTrig)
			{
				case 3:
					sStringForSym = "yyy";
					// Trigger bonus: 3, 4 and 5 symbols pay 5x, 20x and 100x the total bet. At a
					// total bet of 50 that is 250, 1000 and 5000. The same amount seeds
					// iFreeSpinWinOffset so that Bonus Won includes it.
					iCashAmount = 5 * GetTotalBetAmount(false);
					// we need to take credits into account for these representations
					iFreeSpinWinOffset = 5 * GetTotalBetAmount(false);
					break;
				case 4:
					sStringForSym = "yyyy";
					iCashAmount = 20 * GetTotalBetAmount(false);
					iFreeSpinWinOffset = 20 * GetTotalBetAmount(false);
					break;
				case 5:
					sStringForSym = "yyyyy";
					iCashAmount = 100 * GetTotalBetAmount(false);
					iFreeSpinWinOffset = 100 * GetTotalBetAmount(false);
					break;
				// Any other count leaves the cash at 0 and the symbol string empty.
				default:
					break;
			}
			// we need to take credits into account for these representations
			pSprite_TransIn_PlusPanelText.SetText(PhantomSlotUtil.GetCreditsString(iCashAmount, (SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, false, (m_iBetPerLine < PhantomSlotConsts.MIN_CENT_DENOMINATION), m_iBetPerLine));
			       
			pSprite_TransIn_PlusPanelBonusSyms.SetText(sStringForSym);
			pSprite_TransIn_PlusPanelCredz.SetText(sTempString);

			// Animation stuff
			if (!bInstaSpinsEnabled)
			{
				// Fade out idleloop reels
				pSprite_PennyIdleLoopReels.QueueFade(fTime, 1f, 0f, 10f);
				// Init Animations
				pSprite_PennyToTallyStart.QueueFade(fTime, 0f, 1f, 10f);
				pSprite_PennyToTallyStart.QueueTileMapAnimation(fTime, 0, 9, 16f);
				pSprite_PennyToTallyStart.QueueFade(fTime + 625f, 1f, 0f, 10f);
				pSprite_PennyToTallyMiddle.QueueFade(fTime + 625f, 0f, 1f, 10f);
				pSprite_PennyToTallyMiddle.QueueTileMapAnimation(fTime + 625f, 0, 2, 16f);
				pSprite_PennyToTallyMiddle.QueueFade(fTime + 812.5f, 1f, 0f, 10f);
				pSprite_PennyToTallyEnd.QueueFade(fTime + 812.5f, 0f, 1f, 10f);
				pSprite_PennyToTallyEnd.QueueTileMapAnimation(fTime + 812f, 0, 4, 16f);
				pSprite_PennyToTallyEnd.QueueFade(fTime + 1125f, 1f, 0f, 250f);
			}

			// Each step returns the time at which its animation ends, and the next step is queued
			// from there. With insta-spins the helpers return fTime unchanged.
			fTime = TallyBoardAppears(fTime);
			fTime += 1000f;
			if (!bInstaSpinsEnabled)
			{
				// Slam 1
				pSprite_TransIn_TallyFireTop.QueueFade(fTime, 0f, 1f, 100f);
				pSprite_TransIn_TallyFireTop.QueueTileMapAnimation(fTime, 0, 9, 16f);
				pSprite_TransIn_TallyFireTop.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_slam1);
				pSprite_TransIn_TallyFireTop.QueueFade(fTime + 625f, 1f, 0f, 10f);
				pSprite_TransIn_Spins.QueueFade(fTime + 150f, 0f, 1f, 100f);
				pSprite_TransIn_SpinsText.QueueFade(fTime + 150f, 0f, 1f, 100f);
				fTime += 500f;

				// Slam 2
				pSprite_TransIn_TallyFireMid.QueueFade(fTime, 0f, 1f, 100f);
				pSprite_TransIn_TallyFireMid.QueueTileMapAnimation(fTime, 0, 9, 16f);
				pSprite_TransIn_TallyFireMid.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_slam2);
				pSprite_TransIn_TallyFireMid.QueueFade(fTime + 625f, 1f, 0f, 10f);
				pSprite_TransIn_PicksAwarded.QueueFade(fTime + 150f, 0f, 1f, 100f);
				pSprite_TransIn_PicksText.QueueFade(fTime + 150f, 0f, 1f, 100f);
				fTime += 500f;

				// Slam3 
				pSprite_TransIn_TallyFireBot.QueueFade(fTime, 0f, 1f, 100f);
				pSprite_TransIn_TallyFireBot.QueueTileMapAnimation(fTime, 0, 9, 16f);
				pSprite_TransIn_TallyFireBot.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_slam3);
				pSprite_TransIn_TallyFireBot.QueueFade(fTime + 625f, 1f, 0f, 10f);
				pSprite_TransIn_PlusPanel.QueueFade(fTime + 150f, 0f, 1f, 100f);
				pSprite_TransIn_PlusPanelText.QueueFade(fTime + 150f, 0f, 1f, 100f);
				pSprite_TransIn_PlusPanelBonusSyms.QueueFade(fTime + 150f, 0f, 1f, 100f);
				pSprite_TransIn_PlusPanelCredz.QueueFade(fTime + 150f, 0f, 1f, 100f);
				fTime += 2500f;
				// Fade out the awards
				pSprite_TransIn_Spins.QueueFade(fTime, 1f, 0f, 50f);
				pSprite_TransIn_SpinsText.QueueFade(fTime, 1f, 0f, 50f);
				pSprite_TransIn_PicksAwarded.QueueFade(fTime, 1f, 0f, 50f);
				pSprite_TransIn_PicksText.QueueFade(fTime, 1f, 0f, 50f);
				pSprite_TransIn_PlusPanel.QueueFade(fTime, 1f, 0f, 50f);
				pSprite_TransIn_PlusPanelText.QueueFade(fTime, 1f, 0f, 50f);
				pSprite_TransIn_PlusPanelBonusSyms.QueueFade(fTime, 1f, 0f, 50f);
				pSprite_TransIn_PlusPanelCredz.QueueFade(fTime, 1f, 0f, 50f);
			}
			// Tally board animation out
			fTime = TallyBoardDisapears(fTime, 400f);
			if (!bInstaSpinsEnabled)
			{
				// Fire transition into pickem
				pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_transition);
				pSprite_Explode.QueueFade(fTime, 0f, 1f, 10f);
				pSprite_Explode.QueueTileMapAnimation(fTime, 0, 4, 10f);
				pSprite_WhiteFlash.QueueFade(fTime + 200f, 0f, 1f, 100f);

				// UpdatePickemTransInBonus waits for this dummy action to finish, so it sets when
				// the transition ends.
				pSprite_Timer.QueueDummyAction(fTime + 500f, 10f);
			}
		}

		//
		// void ResetPickem
		//
		protected virtual void ResetPickem()
		{
			int i;

			iNumberOfFSAwarded = 0;
			iNumberOfPennyPicks = 0;
			iNumberOfFSForCoins = 0;

			for (i = 0; i < 25; i++)
			{
				pButton_PickemButtons[i].SetFadeLevel(1f);
				pButton_PickemButtons[i].SetEnabled(true);
				pButton_PickemButtons[i].SetVisible(true);
				bHasPickedPickemButton[i] = false;
			}
			pPallete_PickemButtons.SetVisible(false);
			pPallete_PickemButtons.SetActive(false);

			pSprite_PennyOverlays[0].SetCurrentTile(4);
			pSprite_PennyOverlays[1].SetCurrentTile(0);
			pSprite_PennyOverlays[2].SetCurrentTile(2);
			pSprite_PennyOverlaysBG[0].SetCurrentTile(0);
			pSprite_PennyOverlaysBG[1].SetCurrentTile(0);
			pSprite_PennyOverlaysBG[2].SetCurrentTile(0);
		}

		//
		// void InitPickemBonus
		//
		protected virtual void InitPickemBonus()
		{
			int i;
			float fTime = 0f;

			//Set the values for the pickem, these are needed for the display boxes on the pickem
			iNumberOfPicksForPickem = iNumberOfBonusSymbolsAtFSTrig;
			// Every pickem starts from 8 spins, matching GetNumberOfFreeSpinsAwarded and the "8"
			// shown on the trans-in tally. Spin picks add to this.
			iNumberOfFSAwarded = 8;

			// Fade all Reel GFX out
			pSprite_HotHotPennyButton.SetFadeLevel(0f);
			pSprite_HotBetTitle.SetFadeLevel(0f);
			SetFadeLevelOnBaseGameGfx(0f);

			// Fade in the free spin gfx
			SetFadeLevelOnFreeSpinGameGfx(1f);

			// Set the pickem buttons to full visible (incase we just cleared the pickem)
			for (i = 0; i < 25; i++)
			{
				pButton_PickemButtons[i].SetFadeLevel(1f);
			}

			// Next SubGameState
			iSubGameState = 1;

			// Play pickem sounds if we should
			fTime = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_en_US_instruct_01);
				pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_pickem_loop, true);
			}

			// Handle Animations
			if (!bInstaSpinsEnabled)
			{
				pSprite_Pickem_Background.QueueFade(fTime, 0f, 1f, 10f);
				for (i = 0; i < 3; i++)
				{
					pSprite_PennyOverlaysBG[i].QueueFade(fTime, 0f, 1f, 10f);
					pSprite_PennyOverlays[i].QueueFade(fTime, 0f, 1f, 10f);
				}
				pSprite_Pickem_HHPTopBanner.QueueFade(fTime, 0f, 1f, 10f);
				pSprite_PennyIdleLoopPick.QueueStartAnimation(fTime);
				pSprite_PennyIdleLoopPick.QueueFade(fTime, 0f, 1f, 10f);
				pSprite_Pickem_PicksLeftFont.QueueFade(fTime, 0f, 1f, 10f);
				pSprite_Pickem_TotalBetFont.QueueFade(fTime, 0f, 1f, 10f);
				pSprite_Pickem_FreeSpinsFont.QueueFade(fTime, 0f, 1f, 10f);
				pSprite_Pickem_BonusWonFont.QueueFade(fTime, 0f, 1f, 10f);
			}

			// Shuffle the prizes a random number of times
			int iTimesToRandomize;
			// Shuffles the pickem prizes between 18 and 64 times. The list always keeps its 3
			// pennies, 5 three-spin, 10 two-spin and 7 one-spin prizes; only their order changes.
			iTimesToRandomize = SDRandomSingleton.Instance.IntRange(18, 65);
			for (i = 0; i < iTimesToRandomize; i++)
			{
				pickemPrizes.Shuffle();
			}

			// Button i takes the control name of prize i. HandleHHP_PickemPick reads the prize
			// from the control name, so the name and the tile set here must agree.
			for (i = 0; i < 25; i++)
			{
				pButton_PickemButtons[i].SetControlName(pickemPrizes[i]);
				if (pickemPrizes[i] == sControlName_Penny)
				{
					pSprite_PickemPrizes[i].SetCurrentTile(0);
					// When the cheat toggle is on, prizes show through at 0.75 fade before they
					// are picked.
					if (CONFIG_bCheatPickemPrizes)
						pSprite_PickemPrizes[i].SetFadeLevel(0.75f);
				}
				if (pickemPrizes[i] == sControlName_1Spin)
				{
					pSprite_PickemPrizes[i].SetCurrentTile(2);
					if (CONFIG_bCheatPickemPrizes)
						pSprite_PickemPrizes[i].SetFadeLevel(0.75f);
				}
				if (pickemPrizes[i] == sControlName_2Spin)
				{
					pSprite_PickemPrizes[i].SetCurrentTile(4);
					if (CONFIG_bCheatPickemPrizes)
						pSprite_PickemPrizes[i].SetFadeLevel(0.75f);
				}
				if (pickemPrizes[i] == sControlName_3Spin)
				{
					pSprite_PickemPrizes[i].SetCurrentTile(6);
					if (CONFIG_bCheatPickemPrizes)
						pSprite_PickemPrizes[i].SetFadeLevel(0.75f);
				}
			}

			pPallete_PickemButtons.SetActive(true);
			pPallete_PickemButtons.SetVisible(true);
			// Reset all images on top
			for (i = 0; i < 25; i++)
			{
				pSprite_PickemBonusButtomImages[i].SetFadeLevel(1f);
			}

			// With insta-spins on, picks are made at random until the palette goes inactive.
			// HandleHHP_PickemPick only deactivates the palette when no picks are left, so the
			// loop ends when the picks run out. Disabled buttons are redrawn so that no button is
			// picked twice.
			if (bInstaSpinsEnabled)
			{
				int iPickButtonEventID;
				while (pPallete_PickemButtons.GetActive())
				{
					ButtonEvent pickemButtonInfo = new ButtonEvent();
					iPickButtonEventID = UnityEngine.Random.Range(0, 25);
					pickemButtonInfo.eventID = iPickButtonEventID;
					pickemButtonInfo.controlName = pickemPrizes.At(iPickButtonEventID);
					// At least 3 buttons stay enabled, because there are at most 5 picks among 25
					// buttons. This inner loop therefore always finds a free button.
					while (!pButton_PickemButtons[iPickButtonEventID].GetEnabled())
					{
						iPickButtonEventID = UnityEngine.Random.Range(0, 25);
						pickemButtonInfo.eventID = iPickButtonEventID;
						pickemButtonInfo.controlName = pickemPrizes.At(iPickButtonEventID);
					}
					HandleHHP_PickemPick(pickemButtonInfo);
				}
			}
		}

		//
		// void InitRetriggerBonus
		//
		protected virtual void InitRetriggerBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Counts reels with landed bonus symbols. The plus panel below is still keyed on
			// iNumberOfBonusSymbolsAtFSTrig, which pre-pay sets to 5.
			int iNumberOfBonusSymbols = GetNumberOfBonusesOnReelSet(GetAppropriateReelSet());
			string sTempString = string.Empty;
			string sStringForSym = string.Empty;
			long iCashAmount = 0;

			pSprite_TransIn_PicksText.SetText(iNumberOfBonusSymbols.ToString());
			// setup strings for the triggered text, depending on the number of scatters
			switch (iNumberOfBonusSymbolsAtFSTrig)
			{
				case 3:
					sStringForSym = "yyy";
					iCashAmount = 5 * GetTotalBetAmount(false);
					break;
				case 4:
					sStringForSym = "yyyy";
					iCashAmount = 20 * GetTotalBetAmount(false);
					break;
				case 5:
					sStringForSym = "yyyyy";
					iCashAmount = 100 * GetTotalBetAmount(false);
					break;
				default:
					break;
			}
			pSprite_TransIn_PlusPanelText.SetText(PhantomSlotUtil.GetCreditsString(iCashAmount, (SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, false, (m_iBetPerLine < PhantomSlotConsts.MIN_CENT_DENOMINATION), m_iBetPerLine));
			pSprite_TransIn_PlusPanelBonusSyms.SetText(sStringForSym);
			pSprite_TransIn_PlusPanelCredz.SetText(sTempString);

			// immediately award the retrigger free spins
			AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
			pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_magic);

			fTime = TallyBoardAppears(fTime);
			if (!bInstaSpinsEnabled)
			{
				fTime += 1000f;
				pSprite_MoreSpinsAwardedFont.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());
				pSprite_MoreSpinsAwardedFont.QueueFade(fTime, 0f, 1f, 250f);
				pSprite_MoreSpinsAwarded.QueueFade(fTime, 0f, 1f, 250f);  
				fTime += 500f;
				pSprite_TransIn_PlusPanel.QueueFade(fTime, 0f, 1f, 250f);
				pSprite_TransIn_PlusPanelText.QueueFade(fTime, 0f, 1f, 250f);
				pSprite_TransIn_PlusPanelBonusSyms.QueueFade(fTime, 0f, 1f, 250f);
				pSprite_TransIn_PlusPanelCredz.QueueFade(fTime, 0f, 1f, 250f);

				fTime += 1000f;
				pSprite_MoreSpinsAwardedFont.QueueFade(fTime, 1f, 0f, 250f);
				pSprite_MoreSpinsAwarded.QueueFade(fTime, 1f, 0f, 250f);
				pSprite_TransIn_PlusPanel.QueueFade(fTime, 1f, 0f, 250f);
				pSprite_TransIn_PlusPanelText.QueueFade(fTime, 1f, 0f, 250f);
				pSprite_TransIn_PlusPanelBonusSyms.QueueFade(fTime, 1f, 0f, 250f);
				pSprite_TransIn_PlusPanelCredz.QueueFade(fTime, 1f, 0f, 250f);
				fTime += 500f;
			}
			// TallyBoard fade
			fTime = TallyBoardDisapears(fTime, 1000f);

			if (!bInstaSpinsEnabled)
			{
				fTime += 1000f;
				// UpdateRetriggerBonus waits for this action before it moves on.
				pSprite_Timer.QueueDummyAction(fTime, 1f);
			}
		}

		//
		// int GetNumberOfRetriggerSpinsAwarded
		//
		protected virtual int GetNumberOfRetriggerSpinsAwarded()
		{
			return 0;
		}

		//
		// void InitTransitionOutBonus
		//
		protected virtual void InitTransitionOutBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// The amount shown adds the scatter trigger award, kept in iFreeSpinWinOffset, to the
			// free-spin winnings.
			pSprite_TransOut_BonusWonText.SetText(PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, (SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, false, (m_iBetPerLine < PhantomSlotConsts.MIN_CENT_DENOMINATION), m_iBetPerLine));

			// The returned time is ignored, so the transition-out timeline is not pushed back by
			// the tally board's scale-in.
			TallyBoardAppears(fTime);

			// Handle Animations
			if (!bInstaSpinsEnabled)
			{
				pSprite_PennyIdleLoopReels.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_transition);
				pSprite_PennyIdleLoopReels.QueueFade(fTime, 1f, 0f, 100f);
				fTime += 1000f;
				pSprite_TransOut_BonusWon.QueueFade(fTime, 0f, 1f, 250f);
				fTime += 250f;
				pSprite_TransOut_TallyTextFire.QueueFade(fTime, 0f, 1f, 100f);
				pSprite_TransOut_TallyTextFire.QueueTileMapAnimation(fTime, 0, 9, 16f);
				pSprite_TransOut_TallyTextFire.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_penny_award);
				pSprite_TransOut_TallyTextFire.QueueFade(fTime + 625f, 1f, 0f, 10f);


				pSprite_TransOut_BonusWonText.QueueFade(fTime + 375, 0f, 1f, 250f);
				// The big-win sting plays when the bonus amount plus the offset is more than 25
				// times the bet per line times the paylines bet.
				if (m_i64BonusWinAmount + iFreeSpinWinOffset > this.m_iBetPerLine * this.m_iPaylinesBetCount * 25)
				{
					pSprite_TransOut_BonusWonText.QueuePlaySound(fTime + 375, assetMap_HotHotPenny.pSample_hhp_bangupwinbig);
				}
				fTime += 2500f;
				// Fade out awards
				pSprite_TransOut_BonusWon.QueueFade(fTime, 1f, 0f, 50f);
				pSprite_TransOut_BonusWonText.QueueFade(fTime, 1f, 0f, 50f);
			}

			// TallyBoard fade
			fTime = TallyBoardDisapears(fTime, 250f);

			if (!bInstaSpinsEnabled)
			{
				// Fire it off
				pSprite_Explode.QueueFade(fTime, 0f, 1f, 10f);
				pSprite_Explode.QueueTileMapAnimation(fTime, 0, 4, 10f);
				pSprite_WhiteFlash.QueueFade(fTime + 150f, 0f, 1f, 250f);
				pSprite_Explode.QueueFade(fTime + 250f, 1f, 0f, 10f);
			}

			fTime += 1000f;

			// Timer Sprite to exit everything out
			if (!bInstaSpinsEnabled)
			{
				// UpdateTransitionOutBonus resets the pickem and returns to base only after this
				// action completes.
				pSprite_Timer.QueueDummyAction(fTime, 100f);
			}
		}

		//
		// void InitHotHotModeInBonus
		//
		protected virtual void InitHotHotModeInBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// Title
			pSprite_HotBetTitle.QueueTileMapAnimation(fTime, 0, 11, 16f);
			// Flame on button
			pSprite_HotBetButtonFlame.QueueFade(fTime, 0f, 1f, 1f);
			pSprite_HotBetButtonFlame.QueueTileMapAnimation(fTime, 0, 6, 16f);
			// Flame on reel
			pSprite_HotBetReelFlame.QueueFade(fTime, 0f, 1f, 1f);
			pSprite_HotBetReelFlame.QueueTileMapAnimation(fTime, 0, 8, 16f);
			// Fade In Reel Border
			fTime += 187.5f;
			pSprite_HotBetReelFrame.QueueFade(fTime, 0f, 1f, 312.5f);
		}

		//
		// void InitHotHotModeOutBonus
		//
		protected virtual void InitHotHotModeOutBonus()
		{
		}

		//
		// void UpdateBonus
		//
		public override void UpdateBonus()
		{
			if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_RESPIN)
			{
				UpdateRespinBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_PICKEMTRANSIN)
			{
				UpdatePickemTransInBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_PICKEMBONUS)
			{
				UpdatePickemBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_RETRIGGER)
			{
				UpdateRetriggerBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_TRANSITIONOUTBONUS)
			{
				UpdateTransitionOutBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_HOTHOTMODEINBONUS)
			{
				UpdateHotHotModeInBonus();
			}
			else if (GetCurrentBonusID() == PhantomSlotConsts.BONUSTYPE_HOTHOTMODEOUTBONUS)
			{
				UpdateHotHotModeOutBonus();
			}
		}

		//
		// void InitFreeSpinsTriggered
		//
		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();

			// Adds the pickem spins beyond the 8 that the free-spins bonus already carries, once
			// its triggered time has passed. With 8 base, 4 spin picks and 10 coin spins,
			// iNumberOfFSAwarded is 22 by now, so 14 are added here.
			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered)
				AdjustNumberOfFreeSpins(iNumberOfFSAwarded - 8, true);
		}

		//
		// void UpdateRespinBonus
		//
		protected virtual void UpdateRespinBonus()
		{
			float fTime;
			int i;
			int iReelSetID = GetAppropriateReelSet();

			fTime = PhantomUtil.PhantomGetTimeMS();

			// if they are all done
			if (!AreAnyReelsSpinning())
			{
				// Switch from fire to burn reel borders
				for (i = 0; i < MAX_REELS_PER_SET; i++)
				{
					if (!bInstaSpinsEnabled)
					{
						pSprite_RespinReelFire[i].QueueFadeFromCurrent(fTime, 0f, 1f);
						pSprite_RespinReelFire[i].QueueStopAnimation(fTime);
					}
				}

				if (!IsDoingFreeSpins && !bInstaSpinsEnabled)
				{
					pSprite_HotHotPennyTitle.QueueFade(fTime, 0f, 1f, 1f);
					pSprite_RespinText.QueueFade(fTime, 1f, 0f, 1f);
				}
				int iNumberOfNewBonusSymbols = GetNumberOfBonusesOnReelSet(iReelSetID);
				// The respin result replaces the trigger count. It sets how many picks the pickem
				// gets and which plus panel is shown.
				iNumberOfBonusSymbolsAtFSTrig = iNumberOfNewBonusSymbols;
				if (!IsDoingFreeSpins)
				{
					// if we should go into pickem
					if (iNumberOfNewBonusSymbols >= 3)
					{
						AddTransInPickemBonusToQueue();
						AddPickemBonusToQueue();
						AddFreeSpinsBonusToQueue();
						AddPayoutEventToQueue();
					}
					else
					{
						// check to see if we should add new symbol animations
						if (!IsDoingFreeSpins)
							SetScatterSymbolAnimation();
						// Check to see if should add a payout animation to the current bonus before looping
						this.m_CurrentBonusStack.Last().bAddScatterPayoutsEvent = true;
					}
				}
				else
				{
					// if we retriggered the freespins, the scatter will already be animating on the reels. So just add the retrigger to the queue in the front of what we're currently handling
					if (iNumberOfNewBonusSymbols >= 3)
					{
						AddRetriggerBonusToQueue();
						AddPayoutEventToQueue();
					}
					// if we currently have 0 spins left in this FG and we are not retriggering, animate out
					else if (m_iNumberOfFreeSpins == 0 && IsDoingFreeSpins)
					{
						AddTransOutFSBonusToQueue();
					}
					if (iNumberOfNewBonusSymbols < 3)
					{
						this.m_CurrentBonusStack.Last().bAddScatterPayoutsEvent = true;
					}
				}
				// Restored after respin, since AddPostPayBonusRoundsToQueue cleared it to suppress
				// the scatter popup.
				bNeedsToDoScatterPayout = true;
				bDoingRespinBonus = false;
				if (!bInstaSpinsEnabled)
				{
					pSprite_Timer.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), assetMap_HotHotPenny.pSample_hhp_respin2);
				}
				CheckPayoutStatus();
			}
		}

		//
		// void UpdatePickemTransInBonus
		//
		protected virtual void UpdatePickemTransInBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_Timer.ActionsComplete())
			{
				if (!bInstaSpinsEnabled)
				{
					// Explosions to signify the end of this bonus round
					pSprite_WhiteFlash.QueueFade(fTime, 1f, 0f, 100f);
					pSprite_Explode.QueueFade(fTime, 1f, 0f, 10f);
				}

				CheckPayoutStatus();
			}
		}

		//
		// void UpdatePickemBonus
		//
		protected virtual void UpdatePickemBonus()
		{
			float fTime;
			int i;

			fTime = PhantomUtil.PhantomGetTimeMS();

			// iSubGameState runs 1 to 5 and then back to 0. It moves only once all picks are used
			// and the dummy sprite's queued delays have finished.
			if (iNumberOfPicksForPickem == 0 && iSubGameState == 1)
			{
				// The penny count is cleared here so that state 2 below, which also needs it to be
				// 0, can run. It also keeps a retrigger from counting up from the old total.
				iNumberOfPennyPicks = 0; // Reset penny pick count again because otherwise we retrigger and it keeps counting way up
				iNumberOfBonusSymbolsAtFSTrig = 0;// we use this to count for multipliers in tally
				iSubGameState = 2;
				pSprite_PickemDummy.QueueDummyAction(fTime, 2000f);
			}
			else if (iNumberOfPennyPicks == 0 && iSubGameState == 2)
			{
				if (pSprite_PickemDummy.ActionsComplete())
				{
					for (i = 0; i < 25; i++)
					{
						if (!bHasPickedPickemButton[i])
						{
							// Update the tiles per button
							if (pSprite_PickemPrizes[i].GetCurrentTile() == 0)
								pSprite_PickemPrizes[i].SetCurrentTile(1);
							else if (pSprite_PickemPrizes[i].GetCurrentTile() == 2)
								pSprite_PickemPrizes[i].SetCurrentTile(3);
							else if (pSprite_PickemPrizes[i].GetCurrentTile() == 4)
								pSprite_PickemPrizes[i].SetCurrentTile(5);
							else if (pSprite_PickemPrizes[i].GetCurrentTile() == 6)
								pSprite_PickemPrizes[i].SetCurrentTile(7);

							// Fade out the Button Image so we can see the button below (because they pass thru)
							pSprite_PickemBonusButtomImages[i].SetFadeLevel(0f);
							// Fade out the rest of the buttons so we can only see what picks we opened
							pButton_PickemButtons[i].SetFadeLevel(0f);
							// Fade in the remaining sprites
							pSprite_PickemPrizes[i].SetFadeLevel(1f);
						}
					}
					iSubGameState = 3;
				}
			}
			else if (iNumberOfPicksForPickem == 0 && iSubGameState == 3)
			{
				fTime = fTime + 3500f;
				// Set the amount of free spins (offset by current won on pickem pick coins)

				pSprite_Pickem_FSAwardedFont.SetText((iNumberOfFSAwarded + iNumberOfFSForCoins).ToString());

				if (!bInstaSpinsEnabled)
				{
					// Stop the pickem loop
					pSprite_Timer.QueueStopSound(fTime, assetMap_HotHotPenny.pSample_hhp_pickem_loop);
				}
				// Tally Board Sprites
				fTime = TallyBoardAppears(fTime);
				if (!bInstaSpinsEnabled)
				{
					pSprite_Timer.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_pickem_outro);
					pSprite_TallyBoard.QueuePlaySound(fTime + 150f, assetMap_HotHotPenny.pSample_hhp_magic);
					fTime += 1000f;
					pSprite_Pickem_FSAwarded.QueueFade(fTime, 0f, 1f, 100f);
					pSprite_Pickem_FSAwardedFont.QueueFade(fTime, 0f, 1f, 100f);
					pSprite_PickemDummy.QueueDummyAction(fTime, 1000f);

				}
				iSubGameState = 4;
			}
			else if (iNumberOfPicksForPickem == 0 && iSubGameState == 4)
			{
				if (pSprite_PickemDummy.ActionsComplete())
				{
					// Set the values for tally and free spins
					iSubGameState = 5;
				}
			}
			else if (iNumberOfPicksForPickem == 0 && pSprite_PickemDummy.ActionsComplete() && iSubGameState == 5)
			{
				// Clears the remaining pickem animations before queuing the fade-out, so stale
				// fades don't fight the transition.
				pPallete_PickemButtons.SetActive(false);

				// Clear Sprite Actions
				pSprite_PickemDummy.ClearActionsQueue();
				pSprite_Pickem_Background.ClearActionsQueue();
				pSprite_Pickem_FSAwarded.ClearActionsQueue();
				pSprite_Pickem_FSAwardedFont.ClearActionsQueue();
				pSprite_Pickem_PicksLeftFont.ClearActionsQueue();
				pSprite_Pickem_TotalBetFont.ClearActionsQueue();
				pSprite_Pickem_FreeSpinsFont.ClearActionsQueue();
				pSprite_Pickem_BonusWonFont.ClearActionsQueue();
				for (i = 0; i < 25; i++)
				{
					pSprite_PickemBonusButtomImages[i].ClearActionsQueue();
					pSprite_PickemPrizes[i].ClearActionsQueue();
				}
				for (i = 0; i < 3; i++)
				{
					pSprite_PennyOverlaysBG[i].ClearActionsQueue();
					pSprite_PennyOverlays[i].ClearActionsQueue();
				}

				if (!bInstaSpinsEnabled)
				{
					// Good for timing but not necesary
					pSprite_PickemDummy.QueueDummyAction(fTime, 2580f);

					// Handle the Animation Transistion back to base
					fTime += 2000f;
					pSprite_PennyIdleLoopPick.QueueFade(fTime, 1f, 0f, 10f);
					pSprite_PennyIdleLoopPick.QueueStopAnimation(fTime);
					pSprite_Explode.QueueFade(fTime, 0f, 1f, 10f);
					pSprite_Explode.QueueTileMapAnimation(fTime, 0, 4, 10f);
					pSprite_Explode.QueuePlaySound(fTime, assetMap_HotHotPenny.pSample_hhp_transition);
					pSprite_WhiteFlash.QueueFade(fTime + 150f, 0f, 1f, 200f);
				}

				fTime = TallyBoardDisapears(fTime, 400f);

				if (!bInstaSpinsEnabled)
				{
					pSprite_Explode.QueueFade(fTime + 250f, 1f, 0f, 10f);
					pSprite_Pickem_HHPTopBanner.QueueFade(fTime, 1f, 0f, 1f);
					pSprite_WhiteFlash.QueueFade(fTime + 600f, 1f, 0f, 200f);
					pSprite_Pickem_Background.QueueFade(fTime + 250f, 1f, 0f, 100f);
					pSprite_Pickem_FSAwarded.QueueFade(fTime, 1f, 0f, 1f);
					pSprite_Pickem_FSAwardedFont.QueueFade(fTime, 1f, 0f, 1f);
					for (i = 0; i < 25; i++)
					{
						pSprite_PickemBonusButtomImages[i].QueueFade(fTime, 1f, 0f, 1f);
						pSprite_PickemPrizes[i].QueueFade(fTime, 1f, 0f, 1f);
					}
					for (i = 0; i < 3; i++)
					{
						pSprite_PennyOverlaysBG[i].QueueFade(fTime, 1f, 0f, 10f);
						pSprite_PennyOverlays[i].QueueFade(fTime, 1f, 0f, 10f);
					}
					pSprite_Pickem_PicksLeftFont.QueueFade(fTime, 1f, 0f, 1f);
					pSprite_Pickem_TotalBetFont.QueueFade(fTime, 1f, 0f, 1f);
					pSprite_Pickem_FreeSpinsFont.QueueFade(fTime, 1f, 0f, 1f);
					pSprite_Pickem_BonusWonFont.QueueFade(fTime, 1f, 0f, 1f);
					pSprite_PennyIdleLoopReels.QueueFade(fTime, 0f, 1f, 10f);
				}
				// State 0 waits for the 2580 ms dummy action before the free-spin music starts and
				// the payout goes on.
				iSubGameState = 0;
			}
			else if (iNumberOfPicksForPickem == 0 && pSprite_PickemDummy.ActionsComplete() && iSubGameState == 0)
			{
				//Play free spin sounds
				pPallete_PickemButtons.SetVisible(false);
				this.pSlotCelebrationManager.StartFreeSpinMusic();
				((HydraHotHotPennySlotCelebrations)this.pSlotCelebrationManager).SetFreeSpinMusicVolume(100f);

				// add the newly awarded spins (don't use the queued value, that is used for transitioning back to base)
				iNumberOfFSAwarded = iNumberOfFSAwarded + iNumberOfFSForCoins;

				CheckPayoutStatus();
			}
		}

		//
		// void UpdateRetriggerBonus
		//
		protected virtual void UpdateRetriggerBonus()
		{
			// check to see if more freespins have been awarded, if so accept them
			if (pSprite_Timer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		//
		// void UpdateTransitionOutBonus
		//
		protected virtual void UpdateTransitionOutBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_Timer.ActionsComplete())
			{
				pSprite_HotHotPennyButton.SetFadeLevel(0f);
				pSprite_HotBetTitle.SetFadeLevel(0f);
				SetFadeLevelOnBaseGameGfx(1f);
				SetFadeLevelOnFreeSpinGameGfx(0f);

				pSprite_PennyIdleLoopReels.QueueFade(fTime, 0f, 1f, 10f);
				if (!bInstaSpinsEnabled)
				{
					pSprite_WhiteFlash.QueueFade(fTime + 200f, 1f, 0f, 150f);
				}

				// Reset pickem
				ResetPickem();

				// Stop Free spin music playing 
				pSlotCelebrationManager.StopFreeSpinMusic(100f);

				CheckPayoutStatus();
			}
		}

		//
		// void UpdateHotHotModeInBonus
		//
		protected virtual void UpdateHotHotModeInBonus()
		{
			if (pSprite_HotBetReelFlame.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}


		//
		// void UpdateHotHotModeOutBonus
		//
		protected virtual void UpdateHotHotModeOutBonus()
		{
		}

		//
		// int GetNumberOfBonusesOnReelSet
		//
		protected virtual int GetNumberOfBonusesOnReelSet(int iReelSet)
		{
			int iNumberOfLandedReels, i;

			iNumberOfLandedReels = 0;
			for (i = 0; i < pListReelSets[iReelSet].GetNumberOfReels(); i++)
			{
				// if in this reel, there is a bonus symbol
				if (!pListReelSets[iReelSet].GetHydraSlotReel(i).IsSpinning() &&  GetNumberOfBonusSymbolsOnReel(iReelSet, i) > 0)
					iNumberOfLandedReels++;
			}

			return (iNumberOfLandedReels);
		}

		//
		// void CalibrateFreeSpins
		//
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();

			// since we're going to the next reel set, make sure to disable all of the paylines from the main set
			pListReelSets[0].SetIsActive(false);
			pListReelSets[0].SetIsVisible(false);
			pListReelSets[0].SetDoBroadcastLineInfo(false);

			// setup the reel set here
			pListReelSets[1].RandomizeReels();
			pListReelSets[1].SetIsActive(true);
			pListReelSets[1].SetIsVisible(true);
			pListReelSets[1].SetDoBroadcastLineInfo(true);
		}

		//
		// void CalibrateNormalSpins
		//
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

			// enable the main set and disable the free spin set along with its display and broadcast status
			pListReelSets[0].SetIsActive(true);
			pListReelSets[0].SetIsVisible(true);
			pListReelSets[0].SetDoBroadcastLineInfo(true);

			// Stops payline cycling before the set is hidden, so lines don't keep drawing on the
			// base game.
			pListReelSets[1].EndPaylineCycle(true);
			pListReelSets[1].SetIsActive(false);
			pListReelSets[1].SetIsVisible(false);
			pListReelSets[1].SetDoBroadcastLineInfo(false);
		}

		//
		// void AddPrePayBonusRoundsToQueue
		//
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// add the base class ones first
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// how many of these symbols did we land to trigger free spins?
			int iNumberOfScatters = GetNumberOfBonusesOnReelSet(GetAppropriateReelSet());
			// for normal spins, add new roundds to queue here that need to happen before the payout
			if (iNumberOfScatters == 5 && !IsDoingFreeSpins)
			{
				iNumberOfBonusSymbolsAtFSTrig = 5;
				AddTransInPickemBonusToQueue();
				AddPickemBonusToQueue();
				AddFreeSpinsBonusToQueue();
			}
			else if (IsDoingFreeSpins && iNumberOfScatters == 5)
			{
				iNumberOfBonusSymbolsAtFSTrig = 5;
				AddRetriggerBonusToQueue();
			}
		}

		//
		// void AddPostPayBonusRoundsToQueue
		//
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// how many of these symbols did we land to trigger free spins?
			int iNumberOfScatters = GetNumberOfBonusesOnReelSet(GetAppropriateReelSet());
			// Two to four reels with bonus symbols trigger a respin of the other reels. Five reels
			// go straight into the pickem or retrigger in AddPrePayBonusRoundsToQueue.
			if (iNumberOfScatters >= 2 && iNumberOfScatters < 5)
            {
				// For one of the conditions where we repsin here, we don't want to add the scatter win
				bNeedsToDoScatterPayout = false;
				AddRespinBonusToQueue();
			}
			// If we used all of our free spins without retriggering, show an animation out
			else if (
				m_iNumberOfFreeSpins == 0
				&& iNumberOfScatters < 2
				&& IsDoingFreeSpins)
			{
				AddTransOutFSBonusToQueue();
			}
		}
		//
		// int GetAppropriateReelSet
		//
		protected virtual int GetAppropriateReelSet()
		{
			if (IsDoingFreeSpins)
			{
				return FREESPIN_REELSET_INDEX;
			}
			return BASE_REELSET_INDEX;
		}

	}
}
