using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.GameLogic;
using RENNOTIA.Foundation.Communication.Grid;
using RENNOTIA.Foundation.Communication.Client;
using RENNOTIA.Foundation.Common.Diag;
using RENNOTIA.Foundation.Slot.Animation;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Gameplay.Hydra;
using RENNOTIA.Foundation.Slot.Contracts.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurstHD
{
	public abstract class HydraDoubleMoneyBurstSlotGameHD : HydraReelSlotGame
	{
		#region properties

		//Phantom Sprites
		protected PhantomSprite			pSprite_ReelFrame;
		protected PhantomSprite			pSprite_BurstLinesBottom;
		protected PhantomSprite			pSprite_BurstLinesTop;
		protected PhantomSprite			pSprite_TeethBottom;
		protected PhantomSprite			pSprite_TeethTop;
		protected PhantomSprite			pSprite_WhiteRectangle;
		protected PhantomSprite			pSprite_RetriggerBackground;
		protected PhantomSprite			pSprite_PaylineTimer;
		protected PhantomSprite			pSprite_Message;
		protected PhantomRect[]			pRects_DoubleMoneyBurstCoords = new PhantomRect[ 35 ];
		protected PhantomSprite			pSprite_DummyTimer = new PhantomSprite();

		public PhantomSprite pSprite_BonusTransIn;


		//this is the asset map that corresponds to your game server's asset folder.  I often name mine the same name as the game server and 
		//place it here one more time for access so I don't have to constantly drill down into the super class
		protected HydraDoubleMoneyBurstAssetMapHD assetMap_DoubleMoneyBurst;

		protected HydraPhantomButton pHydraButton_Menu;
		
		//Phantom fonts!
		protected PhantomFont 			pFont_BigWin;
		protected PhantomFont 			pFont_MessageBar;
		protected PhantomFont 			pFont_Message;
		protected PhantomFont			pFont_Meter;
		protected PhantomFont 			pFont_Tally;
		protected PhantomFont 			pFont_Win;

		//audio assets

		// misc sounds
		protected PhantomSample[] 			pSample_BonusWinLine = new PhantomSample[ 16 ];
		protected PhantomSample			pSample_ChunkReelStop;
		protected PhantomSample 			pSample_ClassicBigWin;
		protected PhantomSample 			pSample_ReelStopGrpReels;

		protected PhantomArrayList< WinningLineInfo > currentWinningLinesFound = new PhantomArrayList< WinningLineInfo >();
		
		protected CoordLoader coords;

		protected bool bHasPaylineTimerStarted;
		protected bool bFinishedShowingPaylineGroups;
		protected int currentPaylineShown;
		protected int currentPaylineSound;
		protected int currentPaylineSet;
		
		//Animation variables for the transition.  
		protected PhantomRect[] pRects_TransitionCoordsDestination;
		protected PhantomRect[] pRects_TransitionCoordsSource;
				
		protected HydraDoubleMoneyBurstTransitionHD pFSTransition;
		
		public HydraReelSet.DelegateHandleReelLandedEvent handler;
		public HydraSlotReel.DelegateHandleReelLandedEvent handlerForStackedReel;
		public float fBottomInWaitTime = 0;		

		public int iTestBonusType;

		private int iMessageBarMessage;
		private PhantomArrayList< string > pMessageBarMessages = new PhantomArrayList< string >();

		protected int iNumberOfReels = -1;
		
		#endregion
		
		#region constructors
		
		protected HydraDoubleMoneyBurstSlotGameHD() : base()
		{

			
		}
		#endregion

		#region properties
		protected bool[][] bIsLocationAReplicatedWild = new bool[2][];
		protected bool[][] bIsLocationALockedWild = new bool[2][];
		protected bool[][] bIsLockedSubSymbol = new bool[2][];
		protected PhantomSprite[][] pSprites_FSLockedSymbols = new PhantomSprite[2][];
		protected HydraSymbol[][] pSymbols_FSLocked = new HydraSymbol[2][];

		protected int iBonusTriggerStyle = 0;
		protected int iNumberOfBonusSymbolsLanded = 0;
		protected long lStoredBonusTriggerValue = 0;
		protected bool bHasRetriggered = false;
		
		public float fNWTransInDuration = 450;
		public float fNETransInDuration = 450;
		public float fSWTransInDuration = 500;
		public float fSETransInDuration = 500;
		public float fBottomTransInDuration = 500;
		public float fNEInWaitTime = 75;
		public float fSWInWaitTime = 100;
		public float fSEInWaitTime = 100;
		public float fNWInWaitTime = 100;
		public float fRedBalOpenXScale = 1;
		public float fRedBalOpenYScale = 1;
		public float fRedBallOpensFPS = 8;
		#endregion

		#region init
		// Set up a few variables before we create assets - assets namely depend on the game resolution because
		// asset bundles are individualized by game resolution
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			//the first reel takes a bit more time to stop to give the illusion its climbing
			SetFirstReelSpinDuration( 500 );
			
			//Do not call any other protected variable methods here - if it has the word Init in it, save it for InitPostAssetVariables(); 
			//go ahead and call protected public methods
			iBonusTriggerStyle = 0;
		}

		protected override void InitPaylineConfigData()
		{
			pPaylineConfigData = new PaylineConfigData( assetMap_HydraBase.GetTextAssetData( "PaylineConfiguration_100_LinesDoubleMoneyBurst" ) );		
		}

		public override void InitAssetBundles( System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight )
		{
			base.InitAssetBundles( pLoadedBundles, stageWidth, stageHeight );
			if (SlotInfo != null)
			{ 
				// A stage width of 2496 selects the wide asset bundle. Every other width,
				// including a missing SlotInfo, uses the standard bundle.
				if (SlotInfo.StageDimensions.x == 2496)  //this number is server side - specific. An arbitrary number because internally, Desktop Client V1 works with 1920 wide games (4:3 ratio)
				{
					assetMap_DoubleMoneyBurst = new HydraDoubleMoneyBurstAssetMapHD( pLoadedBundles[ "HydraDoubleMoneyBurstHDWide.unity3d" ], stageWidth, stageHeight );
					return;
				}
			}
			assetMap_DoubleMoneyBurst = new HydraDoubleMoneyBurstAssetMapHD( pLoadedBundles[ "HydraDoubleMoneyBurstHD.unity3d" ], stageWidth, stageHeight );
		}
		
		// renders all the layers of our game in the appropriate order.  Just replace with shared version.
		protected override void RenderGameLayers()
		{
			RenderReelPlateLayer();         //this layer is the base layer and holds the background, back feature timers, and free spins reel plates,
			RenderCelebrationWinMeters();   //For those games that do not use the message bar, this layer is used to view and animate the win meters in that area.
			RenderGameLogoAndInfoBanners(); //holds the game logo
			RenderPreSymbolLayer();         //holds the pinwheel, symbol overlay
			RenderSymbolsLayer();           //Combined symbol image, and winner directional arrow
			RenderSymbolOverlayLayer();     //optional layer for stuff that goes over the symbol, such as winning line lamps
			RenderCreditAndBetInformation();//the Credit and Bet meters and their animations...
			RenderDashboardInformationText();  //large Win meter, and messagebar - contains a lot.  This is one layer in the shared version, but can be subdivided

			this.RenderGameOverlay();

			RenderCelebrations();           //holds the "winner text", controls the "Welcome to Big Win" animations - Replace bits and pieces with shared version

			RenderPaylineLayer();           //all payline animtion for normal games
			RenderPaylineOverlayLayer();    //payline animation for those drawn over the reel set
			RenderChangeBetWarningInterface();
			RenderBorderLayer();            //hold the "30 days same as cash", "unlmitted play" messages, disclaimers, etc.
		}

		/// <summary>
		/// Initializes all the PhantomSprites for this game.
		/// </summary>
		/// 
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
						
			pSprite_PaylineTimer=new PhantomSprite();

			//Initialize the ReelFrame
			pSprite_ReelFrame = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_ReelFrame);
			pSprite_ReelFrame.SetMidPosition(pRects_DoubleMoneyBurstCoords[2].Center());

			pSprite_BurstLinesTop = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_BurstLinesTop);
			pSprite_BurstLinesTop.SetMidPosition(pRects_DoubleMoneyBurstCoords[4].Center());

			pSprite_BurstLinesBottom = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_BurstLinesBottom);
			pSprite_BurstLinesBottom.SetMidPosition(pRects_DoubleMoneyBurstCoords[3].Center());


			pSprite_TeethTop = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_TeethTop);
			pSprite_TeethTop.SetMidPosition(pRects_DoubleMoneyBurstCoords[7].Center());
			
			pSprite_TeethBottom = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_TeethBottom);
			pSprite_TeethBottom.SetMidPosition(pRects_DoubleMoneyBurstCoords[8].Center());

			pSprite_WhiteRectangle = new PhantomSprite(assetMap_DoubleMoneyBurst.animTileMap_WhiteRectangle);
			pSprite_WhiteRectangle.SetMidPosition(pRects_DoubleMoneyBurstCoords[4].Center());
			pSprite_WhiteRectangle.SetFadeLevel(0);
			pSprite_WhiteRectangle.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			
			//Initialize the message bar

			pSprite_Message = new PhantomSprite(string.Empty, assetMap_DoubleMoneyBurst.pFont_Message);
			pSprite_Message.SetMidPosition(pRects_DoubleMoneyBurstCoords[27].Center());
			pSprite_Message.SetDrawWithinWidth(pRects_DoubleMoneyBurstCoords[27].w);

		}

		/// <summary>
		/// Places all the elements in the game display.  If the generic layout (all 50 buttons, 5 reels, 3 rows of symbols) doesn't make sense
		/// for your game, you can override this function, but try to inherit and utilize all the boilerplate code!
		/// </summary>
		protected override void InitCoords()
		{
			base.InitCoords();
			InitTransitionCoords();
		}

		/// <summary>
		/// Initialize the fonts used in this game.
		/// </summary>
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();
			pFont_BigWin = assetMap_DoubleMoneyBurst.pFont_BigWin;
			pFont_MessageBar = assetMap_DoubleMoneyBurst.pFont_MessageBar;
			pFont_Message=assetMap_DoubleMoneyBurst.pFont_Message;
			pFont_Meter = assetMap_DoubleMoneyBurst.pFont_Meter;
			pFont_Tally = assetMap_DoubleMoneyBurst.pFont_Tally;
			pFont_Win = assetMap_DoubleMoneyBurst.pFont_Win;
		}

		/// <summary>
		/// Initialize the sound effects used in this game.
		/// </summary>
		public override void InitPhantomSamples()
		{
			base.InitPhantomSamples();

			pSample_BonusWinLine = assetMap_DoubleMoneyBurst.pSample_BonusWinLine;
			
			pSample_ChunkReelStop = assetMap_DoubleMoneyBurst.pSample_ChunkReelStop;
			pSample_ClassicBigWin = assetMap_DoubleMoneyBurst.pSample_ClassicBigWin;
			pSample_ReelStopGrpReels = assetMap_DoubleMoneyBurst.pSample_ReelStopGrpReels;

		}

		/// <summary>
		/// Allow your derived class to do some additional processing at initialization time.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			bAllowLineChanging = false;

		    currentWinningLinesFound = new PhantomArrayList< WinningLineInfo >();

			int o = 0;
			int i = 0;

			for(o = 0;o < 2;o++)
			{
				bIsLockedSubSymbol[o] = new bool[5];
				pSymbols_FSLocked[o] = new HydraSymbol[5];
				pSprites_FSLockedSymbols[o] = new PhantomSprite[5];
				
				for(i = 0;i < 5;i++)
				{
					bIsLockedSubSymbol[o][i] = false;
					pSymbols_FSLocked[o][i] = null;
					pSprites_FSLockedSymbols[o][i] = null;
				}
			}	
			// Each presence array has one slot more than the visible row count because rows are
			// indexed from 1 throughout. Slot 0 is never set by the loops that start at row 1.
			bIsLocationAReplicatedWild[(int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP] = new bool[pListReelSets[0].GetNumberOfVisibleRowsForReel((int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP) + 1 ];
			bIsLocationAReplicatedWild[(int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM] = new bool[pListReelSets[0].GetNumberOfVisibleRowsForReel((int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM) + 1];
			bIsLocationALockedWild[(int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP] = new bool[pListReelSets[0].GetNumberOfVisibleRowsForReel((int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP) + 1];
			bIsLocationALockedWild[(int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM] = new bool[pListReelSets[0].GetNumberOfVisibleRowsForReel((int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM) + 1];

			InitTransitionObject();
			ResetReplicatedWildPresenceArrays();
			ResetLockedReplicatedWildPresenceArrays();
		}
		
		protected virtual void InitTransitionObject()
		{
			pFSTransition = new HydraDoubleMoneyBurstTransitionHD();
			pFSTransition.InitAssets(assetMap_DoubleMoneyBurst, pRects_DoubleMoneyBurstCoords);
		}
		
		protected void HandleInputEvent( ButtonEvent e )
		{
			if( e.controlName == "MenuButton" )
			{
				FireAction( SlotActions.SHOW_PAYCHART );
				assetMap_HydraBase.pSample_help.Play();
			}
		}


		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			coords = assetMap_DoubleMoneyBurst.GetCoordLoader( "DMBbaseHDCoords" );
			
			//This is the same coords across all Wonkas, and is defined in the super class
			pList_HydraBaseCoords[ COORDS_HYDRA_REELPLATE ] = coords.GetRect("Reelplate");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.CH5_REEL_PLATE_FREESPINS ] = coords.GetRect("ReelplateFS");
			
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_FRAME ] = coords.GetRect ("ReelFrame");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BURST_LINES_TOP ] = coords.GetRect ("BurstLinesTop");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BURST_LINES_BOTTOM ] = coords.GetRect ("BurstLinesBottom");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.DARKEN_BURST_LINES_TOP ] = coords.GetRect ("DarkenBurstLines_Top");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.DARKEN_BURST_LINES_BOTTOM ] = coords.GetRect ("DarkenBurstLines_Bottom");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TEETH_TOP ] = coords.GetRect ("TeethTop");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TEETH_BOTTOM ] = coords.GetRect ("TeethBottom");
			
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TOP_REEL_SQ1 ] = coords.GetRect ("TopReel_Sqaure1");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TOP_REEL_SQ2 ] = coords.GetRect ("TopReel_Sqaure2");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TOP_REEL_SQ3 ] = coords.GetRect ("TopReel_Sqaure3");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TOP_REEL_SQ4 ] = coords.GetRect ("TopReel_Sqaure4");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BOTTOM_REEL_SQ1 ] = coords.GetRect ("BottomReel_Sqaure1");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BOTTOM_REEL_SQ2 ] = coords.GetRect ("BottomReel_Sqaure2");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BOTTOM_REEL_SQ3 ] = coords.GetRect ("BottomReel_Sqaure3");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BOTTOM_REEL_SQ4 ] = coords.GetRect ("BottomReel_Sqaure4");
			
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_JUMBO_RECT1 ] = coords.GetRect ("JumboRect1");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_JUMBO_RECT2 ] = coords.GetRect ("JumboRect2");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_JUMBO_RECT3 ] = coords.GetRect ("JumboRect3");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_JUMBO_RECT4 ] = coords.GetRect ("JumboRect4");

			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_SUBREEL1 ] = coords.GetRect ("Reel1");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_SUBREEL2 ] = coords.GetRect ("Reel2");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_SUBREEL3 ] = coords.GetRect ("Reel3");

			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TALLY_FONT_RECT ] = coords.GetRect ("TallyFontRect");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.WIN_FONT_RECT ] = coords.GetRect ("WinFontRect");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.MESSAGE_BAR_FONT_RECT ] = coords.GetRect ("MessageBarFontRect");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.MESSAGE_FONT_RECT ] = coords.GetRect ("MessageFontRect");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.INFO_TEXT ] = coords.GetRect ("Infotext");
			
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TRANS_BIG_MESSAGE] = coords.GetRect ("TransMessageBigScale120percent");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TRANS_ONE_SET_MESSAGE] = coords.GetRect ("TransMessage1SetScale70percent");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TRANS_BOTH_SET_MESSAGE] = coords.GetRect ("TransMessageBothSetsScale60percent");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TRANS_MESSAGE] = coords.GetRect ("TransitionMessage");
			pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TRANS_BACKGROUND] = coords.GetRect ("TransitionBackground");
			
			pList_HydraBaseCoords[ 1 ] = coords.GetRect("MessageBarFontRect");
		}

		protected override void InitPaychartCoords()
		{
			base.InitPaychartCoords();
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
		}		

		/// <summary>
		/// Initializes the class which manages display of winning messages.  In this case, your best bet is to override this
		/// function, and specify the font, color and location and size and the actual coordinates of the font, then specify
		/// when you want it to appear... 
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			pSlotCelebrationManager = new HydraDoubleMoneyBurstSlotCelebrationsHD( ShowAsCash );
			PhantomRect tempWinFontTopRect = coords.GetRect( "WinFontRect" );
			// The top win font is raised by 5 units of a 1152-high layout, in the same normalised
			// coordinates as the coordinate file.
			tempWinFontTopRect.y -= 5.0f/1152.0f;
			pSlotCelebrationManager.InitWinFonts( pFont_Win, pFont_Win, tempWinFontTopRect, tempWinFontTopRect );
			
			((HydraDoubleMoneyBurstSlotCelebrationsHD)pSlotCelebrationManager).AddTallyMeter( assetMap_DoubleMoneyBurst.pParticle_BigWin, pRects_DoubleMoneyBurstCoords[( int )DoubleMoneyBurstSlotConstantsHD.RectID.WIN_FONT_RECT], pFont_BigWin, assetMap_DoubleMoneyBurst.pParticle_BigWinOutro );						
			((HydraDoubleMoneyBurstSlotCelebrationsHD)pSlotCelebrationManager).InitDoubleMoneyBurstCelebrationCoords( pList_HydraCelebrationCoords );

			((HydraDoubleMoneyBurstSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinSounds( assetMap_DoubleMoneyBurst.pSample_ClassicBigWin );
			
		}
		
		protected override void InitCelebrationCoords()
		{
			base.InitCelebrationCoords();
		}


		/// <summary>
		/// For each reel set, creates a collection of visual symbols, reel strips, and uses data for the number of reels, paylines, and symbols
		/// Unlike with PowerFrenzy, we only have one set, so one is able to call this function with specific params, which are the payouts,
		/// reset data, and win meter configruation.  This function loads in the needed assets, and makes visual sense out of the manner in
		/// which the symbols are ordered.
		/// </summary>
		/// <param name="iSetID">The idenifier for this set.</param>
		/// <param name="symbols">This array of symbols contains 'data' information, such as if a symbol can generate wins.</param>
		/// <param name="paylines">The paylines unique to this set that will generate bets and display on a reel set.  As most games only have 1 set, and some (Wonka) will use the main set to generate the win meter/pay chart configuration, you will probably not utilize the features of more than 1 set off the bat.</param>
		/// <param name="paylineColors">Colors the pay lines.</param>
		/// <param name="reelProbs">This is the weighting for how often a symbol will land on a reel. Think of this as stacking the deck of cards of which symbols can land on which reel.</param>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			HydraStackedReelsReelSet tempReelSet = new HydraStackedReelsReelSet(true);
			//Allow Hydra to communicate with our derived instance 'reelsets'
			tempReelSet.SetNumberOfReels(5);

			tempReelSet.AttachHandleReelLandedEventDelegate( GetHandlerFunctionForReelSet( iSetID ) );
			tempReelSet.AttachGetMultiplierForPayoutDelegate( this.GetMultiplierForPayout );
			tempReelSet.SetReelSetID( iSetID );

			tempReelSet.AttachPaylineShapes( paylines );
			tempReelSet.AttachPaylineColors( paylineColors );
			tempReelSet.SetBetPerLine( betPerLine );
			tempReelSet.SetPaylinesBetCount( m_iPaylinesBetCount );

			int i = 0;
			// Reels 0 and 1 are stacked reels of four one-row sub-reels each. Reels 2–4 are
			// ordinary reels. The order of Add calls fixes the reel ids.
			for(i = 0;i < 2;i++)
			{
				HydraStackedSlotReel tempSlotReel = GetStackedReel(iSetID, i, symbols, reelProbs);
				tempReelSet.Add( tempSlotReel );
				tempReelSet.SetReelIsStacked( i );
			}
			
			for(i = 2;i < 5;i++)
			{
				HydraSlotReel tempSlotReel = new HydraSlotReel(i, symbols, reelProbs[ i ], 6, GetClipRectForReelOnSet( iSetID, i, 1 ), true );
				tempReelSet.Add( tempSlotReel );
			}
			HydraPaylineRendererHD tempPaylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
			tempPaylineRenderer.SetPaylineThickness(9);
			tempPaylineRenderer.SetHighlighterThickness(9);

			tempReelSet.AttachPaylineRenderer(tempPaylineRenderer);
			// Set 1 is the free-spin set. It starts inactive and hidden and broadcasts no line
			// info until CalibrateFreeSpins switches it in.
			if( iSetID == 1 )
			{
				tempReelSet.SetIsActive( false );
				tempReelSet.SetIsVisible( false );
				tempReelSet.SetDoBroadcastLineInfo( false );
				tempReelSet.SetEncouragementMessage( "Bonus Reels in Play!" );
			}
			else
			{
				//Don't worry about seeing these methods, they are override points that you don't need to worry about right now.
				tempReelSet.SetIsActive( true );
				tempReelSet.SetIsVisible( true );
				tempReelSet.SetDoBroadcastLineInfo( true );
				tempReelSet.SetEncouragementMessage( string.Empty );			
			}
			
			tempReelSet.SetMessageFont( assetMap_DoubleMoneyBurst.pFont_MessageBar );
			tempReelSet.SetUsePaylineColorOnMessageText( false );

			// The message width and dashboard rect are applied after Init, so they are not
			// overwritten by it.
			tempReelSet.Init();
			
			tempReelSet.SetMessageDrawWithinWidth( pRects_DoubleMoneyBurstCoords[( int )DoubleMoneyBurstSlotConstantsHD.RectID.MESSAGE_FONT_RECT].w );
			tempReelSet.SetDashboardMessageRect( pRects_DoubleMoneyBurstCoords[( int )DoubleMoneyBurstSlotConstantsHD.RectID.MESSAGE_BAR_FONT_RECT] );
			tempReelSet.DisableMessageText();

			//Be absolutely certain to add your newly populated set of reels to the main collection of reel sets...
			pListReelSets.Add( tempReelSet );
						
		}

		protected virtual HydraStackedSlotReel GetStackedReel( int iSetID, int iReelID, HydraSymbol[] symbols, int[][] reelProbs )
		{
			PhantomRect tempReelRect1 = GetClipRectForReelOnSet( iSetID, iReelID, 1);
			PhantomRect tempReelRect2 = GetClipRectForReelOnSet( iSetID, iReelID, 2 );
			PhantomRect tempReelRect3 = GetClipRectForReelOnSet( iSetID, iReelID, 3 );
			PhantomRect tempReelRect4 = GetClipRectForReelOnSet( iSetID, iReelID, 4 );
			//now make four reels all stacked on top of one another			
			HydraSlotReel tempSlotReel1 = new HydraSlotReel(0, symbols, reelProbs[ iReelID ], 1, tempReelRect1, true );
			HydraSlotReel tempSlotReel2 = new HydraSlotReel(1, symbols, reelProbs[ iReelID ], 1, tempReelRect2, true );
			HydraSlotReel tempSlotReel3 = new HydraSlotReel(2, symbols, reelProbs[ iReelID ], 1, tempReelRect3, true );
			HydraSlotReel tempSlotReel4 = new HydraSlotReel(3, symbols, reelProbs[ iReelID ], 1, tempReelRect4, true );
			
			tempSlotReel1.AttachHandleReelLandedEventDelegate( GetHandlerFunctionForStackedReel(iReelID) );
			tempSlotReel2.AttachHandleReelLandedEventDelegate( GetHandlerFunctionForStackedReel(iReelID) );			
			tempSlotReel3.AttachHandleReelLandedEventDelegate( GetHandlerFunctionForStackedReel(iReelID) );
			tempSlotReel4.AttachHandleReelLandedEventDelegate( GetHandlerFunctionForStackedReel(iReelID) );			
			
			
			//create a clip rect that converts four reels into one inmos tall clip rect
			float x = tempReelRect1.x; 
			float y = tempReelRect1.y;
			float w = tempReelRect1.w;
			// The stacked clip rect runs from the top of sub-reel 1 to the bottom of sub-reel 4,
			// so it spans all four squares plus the gaps between them. This assumes square 4 is
			// below square 1.
			float h = (tempReelRect4.y - tempReelRect1.y) + tempReelRect1.h;

			PhantomRect tempStackedRect = new PhantomRect(x,y,w,h);

			HydraStackedSlotReel tempHydraStackedReel = new HydraStackedSlotReel(iReelID, symbols, reelProbs[ iReelID ], 4, tempStackedRect);
			tempHydraStackedReel.SetNumberOfStackedReels(4);
			tempHydraStackedReel.AttachSlotReel(0, tempSlotReel1);
			tempHydraStackedReel.AttachSlotReel(1, tempSlotReel2);
			tempHydraStackedReel.AttachSlotReel(2, tempSlotReel3);
			tempHydraStackedReel.AttachSlotReel(3, tempSlotReel4);
			tempHydraStackedReel.SetMappingForAttachedReels();
				
			
			return tempHydraStackedReel;
		}
		protected virtual PhantomRect GetClipRectForReelOnSet( int reelSetID, int reelID, int rowID )
		{
			//reelID corresponds to the reel, and rowID correspons to the row, but each stacked reelSet has 2 reels, so we need to determine which one we are in.
			//while TOP_REEL and BOTTOM_REEL are looping,  only 2 stacked reels per reelset.  I could have made this a double loop with X and Y vars, but I thought this
			//made more sense for others.  There will be 4 subreels for top_reels and 4 for bottom reels
			
			PhantomRect returningClipRect = new PhantomRect();
			
			// The two stacked reels interleave across the square grid. The TOP reel owns squares 1
			// and 3 of each row band and the BOTTOM reel owns squares 2 and 4. An unmatched reel
			// or row returns an empty rect.
			switch (reelID)
			{
				case (int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP:
					switch (rowID)
				    {
						case (int)DoubleMoneyBurstSlotConstantsHD.RowID.FIRST:
							returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TOP_REEL_SQ1 ];
							break;
						case (int)DoubleMoneyBurstSlotConstantsHD.RowID.SECOND:
							returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TOP_REEL_SQ3 ];
							break;
						case (int)DoubleMoneyBurstSlotConstantsHD.RowID.THIRD:
							returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BOTTOM_REEL_SQ1 ];
							break;
						case (int)DoubleMoneyBurstSlotConstantsHD.RowID.FORTH:
							returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BOTTOM_REEL_SQ3 ];
							break;
					}
					break;
				case (int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM:
					switch (rowID)
				    {
						case (int)DoubleMoneyBurstSlotConstantsHD.RowID.FIRST:
							returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TOP_REEL_SQ2 ];
							break;
						case (int)DoubleMoneyBurstSlotConstantsHD.RowID.SECOND:
							returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.TOP_REEL_SQ4 ];
							break;
						case (int)DoubleMoneyBurstSlotConstantsHD.RowID.THIRD:
							returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BOTTOM_REEL_SQ2 ];
							break;
						case (int)DoubleMoneyBurstSlotConstantsHD.RowID.FORTH:
							returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.BOTTOM_REEL_SQ4 ];
							break;
					}
					break;
				case ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.REEL2:
					returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_SUBREEL1];									
					break;
				case ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.REEL3:
					returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_SUBREEL2];									
					break;
				case ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.REEL4:
					returningClipRect = pRects_DoubleMoneyBurstCoords[ (int)DoubleMoneyBurstSlotConstantsHD.RectID.REEL_SUBREEL3];									
					break;
			}

			return returningClipRect;
		}
		//Gets called from InitReelSet, and assigns a delegate to set up the event for when both reels in a stack are done scrolling 
		public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
		{

			switch ( iReelID )
			{
				// Only TOP and BOTTOM get a handler. Any other id returns whichever delegate was
				// assigned last, because the field is shared.
				case ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.TOP:         handlerForStackedReel = new HydraSlotReel.DelegateHandleReelLandedEvent( HandleReelLandedEventForFirstReel ); break;
				case ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM:      handlerForStackedReel = new HydraSlotReel.DelegateHandleReelLandedEvent( HandleReelLandedEventForSecondReel ); break;
			}
			return handlerForStackedReel;
		}

		//Gets called from InitReelSet, and assigns a delegate to set up the event for when ALL reels are done scrolling 
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet( int reelSetID )
		{

			// The returned delegate is kept in a shared field, so each call replaces the previous
			// one. Callers must attach it right away.
			switch ( reelSetID )
			{
				case ( int )DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET:         
					handler = new HydraReelSet.DelegateHandleReelLandedEvent( HandleReelLandedEventForMainSet ); 
					break;
				case ( int )DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET:      
					handler = new HydraReelSet.DelegateHandleReelLandedEvent( HandleReelLandedEventForFreeSet ); 
					break;
			}
			return handler;
			
		}

		public virtual void HandleReelLandedEventForFirstReel( int iSubReelId )
		{
			 //need to adjust the id's so they match up with the locked information table
			int iSub = iSubReelId + 1;
			
			int iCompanionRow = GetCompanionRowForWildReplication(iSub);

			// A locked sub-symbol does not really spin, so its partner on the bottom reel is
			// stopped almost at once (10 ms) instead of after the normal 250 ms stagger.
			float fStopDelay = bIsLockedSubSymbol[(int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP][iSub] ? 10.0f : 250.0f;
			// The replication effect plays only on a cell that is not locked. A locked cell
			// already shows its final symbol.
			if ( bIsLocationAReplicatedWild[ (int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP ][iCompanionRow] && !bIsLockedSubSymbol[(int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP][iSub])
			{
				ActivateReplicatingWildGraphicsAndSfx(0, iSub);

			}
			
			(pListReelSets[ GetAppropriateReelSet() ] as HydraStackedReelsReelSet).StopStackedReel( ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM, iSubReelId, fStopDelay );

			// The top reel's stop sound plays once, when its last sub-reel lands, and is skipped
			// if that sub-reel is locked.
			if ( pListReelSets[GetAppropriateReelSet()].IsReelDoneSpinning( (int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP ) && !bIsLockedSubSymbol[(int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP][iSub] )
			{
				PlayReelStop( ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.TOP );
				
			}
		}
		public virtual void HandleReelLandedEventForSecondReel( int iSubReelId )
		{
			//need to adjust the id's so they match up with the locked information table
			int iSub = iSubReelId + 1;

			int iCompanionRow = GetCompanionRowForWildReplication(iSub);

			if ( bIsLocationAReplicatedWild[ (int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM ][iCompanionRow] && !bIsLockedSubSymbol[(int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM][iSub])
			{
				ActivateReplicatingWildGraphicsAndSfx(1, iSub);
			}
			
			// During free spins a locked bottom sub-reel raises no stop sound or anticipation. Its
			// first sub-reel must still stop REEL2, or the large reels would never start stopping
			// and the spin would hang.
			if(IsDoingFreeSpins && bIsLockedSubSymbol[(int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM][iSub])
			{
				//there is not stop sound in this model unless you need the special FS locked top/bottom sound.  Lets stop now or we will get stuck 
				//at stop reel two.  
				if(iSubReelId == (int)DoubleMoneyBurstSlotConstantsHD.SubReelID.SUB1)
				{
					(pListReelSets[ GetAppropriateReelSet() ] as HydraStackedReelsReelSet).StopReel( ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.REEL2, 10.0f );
				}
				
				return;
			}
			else
			{
				int iCount = 0;
				
				if(iSubReelId == (int)DoubleMoneyBurstSlotConstantsHD.SubReelID.SUB1)
				{
					// After the first or third bottom sub-reel lands, the code counts how many
					// cells of that half already agree.
					iCount = GetNumberOfIdenticalSymbolsOnFirstTwoReels(GetAppropriateReelSet(),( int )DoubleMoneyBurstSlotConstantsHD.RowID.FIRST,
					                                                    ( int )DoubleMoneyBurstSlotConstantsHD.RowID.SECOND);
				}
				else if(iSubReelId == (int)DoubleMoneyBurstSlotConstantsHD.SubReelID.SUB3)
				{
					iCount = GetNumberOfIdenticalSymbolsOnFirstTwoReels(GetAppropriateReelSet(),( int )DoubleMoneyBurstSlotConstantsHD.RowID.THIRD,
					                                                    ( int )DoubleMoneyBurstSlotConstantsHD.RowID.FORTH);
				}
				
				// Three agreeing cells means the last cell of the block could complete a
				// four-of-a-kind trigger. The next sub-reel is then held for the anticipation
				// duration, 2500 ms by default, instead of the normal stop. This is skipped in
				// free spins, where small-reel triggers are not evaluated.
				if ( iCount > 2 && (!IsDoingFreeSpins) )
				{					
					// This inner check repeats the outer condition, so it is always true here.
					if(!IsDoingFreeSpins)
					{				
						PlaySubreelAnticipationGraphics( 1, iSubReelId + 1);					
					}
				
					(pListReelSets[ GetAppropriateReelSet() ] as HydraStackedReelsReelSet).StopStackedReel( ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM, iSubReelId + 1, GetSmallReelAnticipationSpinDuration() );
				}
			}
			
			// Stopping the first bottom sub-reel is what starts the large reels stopping. Every
			// later large-reel stop chains from HandleReelLandedEvent.
			if(iSubReelId == (int)DoubleMoneyBurstSlotConstantsHD.SubReelID.SUB1)
			{
				(pListReelSets[ GetAppropriateReelSet() ] as HydraStackedReelsReelSet).StopReel( ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.REEL2, 250.0f );
			}
			
			// When the whole bottom stacked reel is done, the stacked-reel stop sound plays once
			// (PlayReelStop with an id below 2) and the small-reel anticipation visuals are
			// cleared.
			if ( pListReelSets[GetAppropriateReelSet()].IsReelDoneSpinning( (int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM ) )
			{
				PlayReelStop( ( int )DoubleMoneyBurstSlotConstantsHD.ReelID.TOP );	
				ResetSubreelAnticipationGraphics();
			}
			
		}
		
		protected virtual void PlaySubreelAnticipationGraphics( int iReelID, int iSubReelID )
		{
			//should never be called obviously, override in your instance, but want to have the option to play a 
			//top or bottom slow down - call it on the bottom
			PlayAnticipationSound();
		}

		//should never be called obviously, override in your instance, but want to have the option to reset top or bottom slow down  - call it here
		protected virtual void ResetSubreelAnticipationGraphics()
		{
				
		}

		protected virtual void ResetLargeReelAnticipationGraphics()
		{
		}
		
		/// <summary>
		/// Time it takes to slam stop the first stack of two reels. generally synchronous with a small stack picture.
		/// </summary>
		protected virtual float GetSmallReelAnticipationSpinDuration()
		{
			return 2500.0f;
		}
		
		public override void HandleReelLandedEvent( int iSetID, int iReelID )
		{
			base.HandleReelLandedEvent( iSetID, iReelID );
			
			float fStopDelay = 250.0f;
				
			if ( m_bDoingAnticipation )
			{
				StopReelAnticipation( iSetID, iReelID );
			}

			// Each large reel that lands schedules the next one 250 ms later. The last reel
			// (iNumberOfReels - 1) schedules nothing.
			if ( iReelID < iNumberOfReels - 1 )
			{
				pListReelSets[ iSetID ].StopReel( iReelID + 1, fStopDelay );
			}
			
			// A bonus-symbol check is worthwhile only if enough reels remain to reach three. With
			// 5 reels, landing reel 3 with none landed so far gives (5 - 3) + 0 = 2, which is not
			// above 2, so it is skipped. With one already landed it gives 3 and is checked.
			// iNumberOfReels must be set to the real reel count before spinning; its initial value
			// is -1.
			if ( ( (iNumberOfReels - iReelID ) + iNumberOfBonusSymbolsLanded ) > 2 )
			{	
				HandlePossibilityOfBonusSymbolLanding( iSetID, iReelID );
			}
		

			// The encouragement text is hidden once the final reel lands.
			if ( iReelID == iNumberOfReels - 1 ){	
				((HydraDoubleMoneyBurstSlotCelebrationsHD)pSlotCelebrationManager).SetDisplayEncouragementText(false);
			}

			PlayReelStop( iReelID );
		}
				
		protected virtual bool GameDoesAdjacentBonusTriggers()
		{
			return false;
		}

		protected virtual bool GameDoesClickToContinue()
		{
			return false;
		}
		
		protected virtual bool GameDoesTransInB()
		{
			return true;
		}

		protected virtual bool GameDoesRetriggerFreeSpins()
		{
			return false;
		}
				
		protected virtual bool GameDoesDoTransIn()
		{
			return false;
		}
		
		protected virtual bool GameDoesDoTransOut()
		{
			return false;
		}

		protected virtual bool GameDoesTallyScreenBonus()
		{
			return false;
		}

		protected virtual bool GameDoesAfterTransitionBonus()
		{
			return false;
		}

		protected virtual void HandlePossibilityOfBonusSymbolLanding( int iSetID, int iReelID )
		{
			if ( GetNumberOfBonusSymbolsOnReel( iSetID, iReelID ) > 0 )
			{
				PlayBonusLanding( iSetID, iReelID );
				iNumberOfBonusSymbolsLanded++;
			}
			
			// From the second bonus symbol onward, the next reel gets an extended stop. For
			// adjacent-only triggers this applies only while every reel so far has carried one,
			// for example the second symbol landing on reel 1 (iReelID + 1 == 2).
			if ( iNumberOfBonusSymbolsLanded > 1 )
			{
				if ( !GameDoesAdjacentBonusTriggers() || iReelID+1 == iNumberOfBonusSymbolsLanded )
					DoReelAnticipation( iSetID, iReelID+1  );
			}
		}
		
		protected virtual void HandleReelLandedEventForMainSet( int iSetID, int iReelID )
		{
			HandleReelLandedEvent( iSetID, iReelID );
		}
		
		protected virtual void HandleReelLandedEventForFreeSet( int iSetID, int iReelID )
		{
			HandleReelLandedEvent( iSetID, iReelID );
		}

		protected virtual void PlayBonusLanding( int iSetID, int iReelID )
		{
		}
		
		protected virtual void PlayReelStop( int iReelID )
		{
			// Ids 0 and 1 are the stacked small reels and use the chunk sound. The large reels use
			// the group sound.
			if(iReelID < 2)
				pSample_ChunkReelStop.Play();
			else
				pSample_ReelStopGrpReels.Play();
		}

		protected virtual int GetNumberOfBonusSymbolsOnReel( int iSetID, int iReelID )
		{
			int iNumberOfBonusSymbols = 0;
			for ( int jj = 1; jj <= pListReelSets[ iSetID ].GetNumberOfVisibleRowsForReel( iReelID ); jj++ )
			{
				HydraSymbol tempSymbol = pListReelSets[ iSetID ].GetHydraSymbolImage( iReelID, jj );
				if ( tempSymbol.IsBonusSymbol() )
				{
					iNumberOfBonusSymbols++;
				}
			}
			return iNumberOfBonusSymbols;
		}

		protected virtual int GetTotalNumberOfBonusSymbolsOnReels( int iSetID )
		{
			int iNumberOfBonusSymbols = 0;
			for ( int ii = 0; ii < iNumberOfReels; ii++ )
			{
				iNumberOfBonusSymbols += GetNumberOfBonusSymbolsOnReel( iSetID, ii );
			}
			return iNumberOfBonusSymbols;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
		{
			int iNumberOfBonusSymbols = 0;
			iNumberOfBonusSymbols = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel( iSetID, iNumberOfReels );
			return iNumberOfBonusSymbols;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel( int iSetID, int iCurReelID )
		{
			int iNumberOfBonusSymbols = 0;
			for ( int ii = 0; ii < iCurReelID; ii++ )
			{
				iNumberOfBonusSymbols += GetNumberOfBonusSymbolsOnReel( iSetID, ii );
				// For adjacent triggers, counting stops at the first reel whose running total no
				// longer equals its reel number + 1. This means a gap ends the run.
				if ( GameDoesAdjacentBonusTriggers() && ii + 1 != iNumberOfBonusSymbols )
					break;
			}
			return iNumberOfBonusSymbols;
		}


			
		//By returning 1, we can have uniform scaling and by returning a different value for the x and the Y, we can have stretching, such as in the medusa game.
		protected virtual float GetAnticipationXScale()
		{
			return 1.0f;
		}
			
		//By returning 1, we can have uniform scaling and by returning a different value for the x and the Y, we can have stretching, such as in the medusa game.
		protected virtual float GetAnticipationYScale()
		{
			return 1.0f;
		}
				
		
		protected virtual void DoReelAnticipation( int iSetID, int iReelID )
		{	
			// Anticipation is skipped under insta-spin or skill stop, and when there is no reel
			// after the last one.
			if ( bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iNumberOfReels -1 )
				return;
			
			m_bDoingAnticipation = true;
			PlayLargeReelAnticipationGraphics();
		
			// The anticipated reel is restopped with a longer delay, 1500 ms by default, which
			// overrides the 250 ms chain stop.
			pListReelSets[ iSetID ].StopReel( iReelID, GetAnticipationStopDelay() );
			
			PlayAnticipationSound();
		}
				
		protected virtual void PlayLargeReelAnticipationGraphics()
		{	
		}

		protected virtual float GetAnticipationStopDelay()
		{
			return 1500.0f;
		}
		
		protected virtual void StopReelAnticipation( int iSetID, int iReelID )
		{
			ResetLargeReelAnticipationGraphics();
			StopAnticipationSound();
		}
				
		protected virtual void RenderPreAnticipationLayer()
		{	
		}
		
		protected virtual void RenderAnticipationLayer()
		{	
		}
					

		// base it on the sprites rather than the game id.  This overrided function is our reason for not using the super's reelplate!!
		public override void RenderReelPlateLayer()
		{	
			base.RenderReelPlateLayer();
			((HydraDoubleMoneyBurstSlotCelebrationsHD)pSlotCelebrationManager).DrawBackGroundCelebrations();
			pSprite_ReelFrame.Update();
			pSprite_ReelFrame.Draw();
			
			pSprite_BurstLinesBottom.Update();
			pSprite_BurstLinesBottom.Draw();
			
			pSprite_BurstLinesTop.Update();
			pSprite_BurstLinesTop.Draw();
			
			pSprite_WhiteRectangle.Update();
			pSprite_WhiteRectangle.Draw();

			pSprite_TeethTop.Update();
			pSprite_TeethTop.Draw();
			
			pSprite_TeethBottom.Update();
			pSprite_TeethBottom.Draw();

			pSprite_Message.Update();
			pSprite_Message.Draw();
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			int i = 0;
			int o = 0;
			for(o = 0;o < 2;o++)
			{
				for(i = 0;i < 5;i++)
				{
					if(pSprites_FSLockedSymbols[o][i] != null)
					{
						pSprites_FSLockedSymbols[o][i].Update();
						if(IsDoingFreeSpins && bIsLockedSubSymbol[o][i])
						{
							pSprites_FSLockedSymbols[o][i].Draw();
						}
					}
				}
			}
			
			RenderPreAnticipationLayer();
			RenderAnticipationLayer();
		}
		
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			pSprite_WhiteRectangle.SetFadeLevel( 0 );
		}
		
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine );
			SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.START_PAYOUTS, HandleStartPayouts );
		}
		
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine );
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.START_PAYOUTS, HandleStartPayouts );
		}


		protected virtual void HandleStartPayouts( SlotEvent e )
		{
			if(!bInstaSpinsEnabled)
			{
				SetupHeatMeter();
			}
		}

		protected override void HandleShowWinningLine( SlotEvent e )
		{
			SlotEventShowWinningLine tempPaylineEvent = ( SlotEventShowWinningLine )e;
			//Phantomcasino unifies the paylines for purposes of payout, but we allow a block of three lines for the winning line symbol, so four lines need to enable it...
			int iPayline = tempPaylineEvent.winningLines[ tempPaylineEvent.currentShowingIndex ].paylineIndex;
			if (iPayline >= 0)
			{
				pSprite_WhiteRectangle.SetMidPosition(GetWhiteRectangleMidposition(iPayline));
				pSprite_WhiteRectangle.SetFadeLevel(1.0f);
			} else {
				pSprite_WhiteRectangle.SetFadeLevel(0.0f);
			}
		}
					
		//on mouse over or any other custom set - flavored messages has its own functiion
		
		private void SetMessageBarPayout(long winAmount, int paylines)
		{
			pMessageBarMessages.Clear();	
			if (winAmount>0)
				AddMessageBarMessage( HydraUtil.GetFormattedNumberStringFromPennies( winAmount, true, m_iBetPerLine >= 100, false, 1, true ) + " Won" );
			if (paylines>0)
				AddMessageBarMessage("Paid on " + paylines + " Lines!"); 
		}
		
		private void SetMessageBarMessage(string msg)
		{
			pMessageBarMessages.Clear();	
			AddMessageBarMessage( msg );
		}
		
		private void AddMessageBarMessage(string msg)
		{
			pMessageBarMessages.Add(msg);			
			pSprite_Message.SetText(msg);
			// A newly added message shows at once and restarts the 1000 ms hold.
			iMessageBarMessage = (pMessageBarMessages.Size()-1);
			pSprite_Message.ClearActionsQueue();
			pSprite_Message.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(),1000.0f);
		}
		private void UpdateMessageBar()
		{
			// Each message stays for 1000 ms and then the next one rotates in, wrapping to the
			// first. A single message is simply re-shown.
			if (pSprite_Message.ActionsComplete())
			{
				int MessageCount = pMessageBarMessages.Size();	
				if (MessageCount>0)
				{
					iMessageBarMessage++;					
					if (iMessageBarMessage>=MessageCount) iMessageBarMessage=0;
					pSprite_Message.SetText(pMessageBarMessages.At(iMessageBarMessage));
					pSprite_Message.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(),1000.0f);
				}
			}
		}

		private int GetActiveReelSetId()
		{
			return IsDoingFreeSpins?(int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET:(int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET;
		}

		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			SetMessageBarMessage(IsDoingFreeSpins? "Bonus Reels In Play!":string.Empty);
		}

		protected virtual PhantomPoint GetWhiteRectangleMidposition(int payline)
		{
			PhantomRect tempRectToUse;
			int iNormalizedPaylineIndex;
		
			// Paylines 0–50 highlight on the top burst-line strip and higher ones on the bottom
			// strip, re-based to start from 0. For example, payline 60 gives index 10 on the
			// bottom strip.
			if ( payline <= 50 )
			{
				iNormalizedPaylineIndex = payline;
				tempRectToUse = pRects_DoubleMoneyBurstCoords[( int )DoubleMoneyBurstSlotConstantsHD.RectID.BURST_LINES_TOP ];
			}
			else
			{
				iNormalizedPaylineIndex = payline - 50;
				tempRectToUse = pRects_DoubleMoneyBurstCoords[( int )DoubleMoneyBurstSlotConstantsHD.RectID.BURST_LINES_BOTTOM ];
			}

			// The strip height is split into 50 equal steps, so the highlight's y is rect.y + (h /
			// 50) * index. With h = 0.5 and index 10, that is rect.y + 0.1. The x position always
			// stays at the strip's centre.
			float fYSeparation = tempRectToUse.h/50.0f;

			return new PhantomPoint(tempRectToUse.Center().x, tempRectToUse.y + fYSeparation*iNormalizedPaylineIndex);
		}
		
	//the following 3 overrides syncronize the the spinning of reels and playing and stopping the anticipation sounds. Override if you have anticipation sounds
		protected virtual PhantomSample GetAnticipationSound()
		{
			return null;
		}
		
		protected virtual void PlayAnticipationSound()
		{
			if ( GetAnticipationSound() != null )
				GetAnticipationSound().Play();
		}

		protected virtual void StopAnticipationSound()
		{
			if ( GetAnticipationSound() != null )
				GetAnticipationSound().Stop();
		}		
		
		protected virtual void StopAllAnticipations()
		{
			StopAllAnticipationSounds();
		}
		
		protected virtual void StopAllAnticipationSounds()
		{
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			// In free spins the locked sprites are made visible again, since a replicated wild may
			// have faded them on the previous spin.
			if( IsDoingFreeSpins )
			{
				TurnOnLockedReelsSprites();
			}
			else
			{
				((HydraDoubleMoneyBurstSlotCelebrationsHD)pSlotCelebrationManager).SetDisplayEncouragementText(true);
				// The stored trigger award is cleared only in the base game, so it survives into
				// the free spins and the final big-win check.
				lStoredBonusTriggerValue = 0;
			}
			// Replicated wilds last one spin. Locked wilds in bIsLocationALockedWild persist for
			// the whole free-spin round.
			ResetReplicatedWildPresenceArrays();
			iNumberOfBonusSymbolsLanded = 0;
			
			currentPaylineSet = 0;
			
			bHasRetriggered = false;
		

		pSprite_WhiteRectangle.SetFadeLevel( 0 );

			// The trigger style is cleared every spin, and free spins never set its small-reel
			// bits. In free spins, DidTriggerFreeSpinBonus can therefore only come from bonus
			// symbols.
			iBonusTriggerStyle = 0;
			currentWinningLinesFound.Clear();
		}
		
		public override void SetAllReelsToSpin()
		{	
			base.SetAllReelsToSpin();
			// Wild replication and small-reel trigger detection run at spin start, on the results
			// already placed on the reels. The landed handlers then read the flags while the reels
			// stop. Insta-spin does this itself below.
			if(!bInstaSpinsEnabled)
			{
				DoReplicatingWildsAndSetBonusTriggerTypeForSmallReels();
			}
		}
	
		public override void InstaSpinReels(bool bBroadcastSpinStarted)
		{
			if(bBroadcastSpinStarted)
			{
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(  m_iPaylinesBetCount, 
				                                                  	  	 m_iNumberOfPaylines, 
				                                                  		 m_iBetPerLine, 
				                                                  		 m_iMaxBetPerLine, 
				                                                  		 GetTotalBetAmount( true ), 
				                                                  		 GetMaxTotalBetAmount( true ),
				                                                  		 IsDoingFreeSpins || !PaidForSpin(), 
				                                                  		 GetTotalFeatureBet(),
				                                                  		 m_iLinesPerBet )
				                                                  		 );
			}
			SpinActiveReels();
			// Replication must be prepared before the synthetic landed events below, because those
			// handlers read the replication flags.
			DoReplicatingWildsAndSetBonusTriggerTypeForSmallReels();
			for ( int ii = 0; ii < pListReelSets.Size(); ii++ )
			{
				if ( pListReelSets[ ii ].GetIsActive() )
				{
					for ( int jj = 0; jj < pListReelSets[ ii ].GetNumberOfReels(); jj++ )
					{
						pListReelSets[ ii ].HandleReelLandedEvent( jj );
					}
				}
			}
			SetupPostSpinVariables();
		}
	
		private void DoReplicatingWildsAndSetBonusTriggerTypeForSmallReels()
		{
			if( DoesGameHaveReplicatingWilds() )
			{
				CheckAndPrepareForWildReplicationOnReel((int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP);
				CheckAndPrepareForWildReplicationOnReel((int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM);
			}
			if(!IsDoingFreeSpins)
			{
				SetSmallReelBonusTriggeredTypes();
			}
		}
		
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			if ( m_bDoingAnticipation )
			{
				StopAllAnticipations();
				m_bDoingAnticipation = false;
			}
		}
		
		protected virtual int GetAppropriateReelSet()
		{
			if ( IsDoingFreeSpins )
				return (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET;
			return (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET;
			
		}
		
		/// <summary>
		/// A single synthetic winning line gathers every triggering cell so the trigger can be
		/// animated. Small-reel cells are added only outside free spins, and large-reel bonus
		/// symbols from reel 2 onward.
		/// </summary>
		protected virtual void SetWinningLinesForBonus( BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList< HydraSymbol > tempSymbolList = new PhantomArrayList< HydraSymbol >();
			HydraSymbol tempSymbol = null;
			int iCompanionIDToQuery = iSetIDToQuery;

			WinningLineInfo tempWinningLine = new WinningLineInfo();
			
			tempWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;//Could make pInfo.winningLineType the winningLineType, but prob. want special features
			
			int i,j,iCount;
			
			if ( DidTopSubreelsTriggerFreeSpinBonus() && (!IsDoingFreeSpins) )
			{
				for(i = 0;i < 2;i++)
				{
					for( j = (int)DoubleMoneyBurstSlotConstantsHD.RowID.FIRST;j <= (int)DoubleMoneyBurstSlotConstantsHD.RowID.SECOND;j++ )
					{
						tempSymbol = pListReelSets[ iCompanionIDToQuery ].GetHydraSymbolImage(i,j);
						tempWinningLine.AddSymbolOfInterest(i,j);
						tempWinningLine.SetWinningHydraSymbol(tempSymbol);
						tempSymbolList.Add( tempSymbol );
					}
				}
			}
							
			if ( DidBottomSubreelsTriggerFreeSpinBonus() && (!IsDoingFreeSpins) )
			{
				for(i = 0;i < 2;i++)
				{
				    for( j =(int)DoubleMoneyBurstSlotConstantsHD.RowID.THIRD; j <= (int)DoubleMoneyBurstSlotConstantsHD.RowID.FORTH; j++ )
				    {
						tempSymbol = pListReelSets[ iCompanionIDToQuery ].GetHydraSymbolImage( i, j );
						tempWinningLine.AddSymbolOfInterest(i,j);
						tempWinningLine.SetWinningHydraSymbol( tempSymbol );
						tempSymbolList.Add( tempSymbol );					
				    }
				}
			}
			
			if ( DidBonusSymbolsTriggerFreeSpinBonus() )
			{
				//we have to add the trigerring symbols so we can see them trigger
				for( i = 2;i < pListReelSets[ iCompanionIDToQuery ].GetNumberOfReels(); i++ )
				{
					iCount = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel( iCompanionIDToQuery, i );
					for( j = 1; j < pListReelSets[ iCompanionIDToQuery ].GetNumberOfVisibleRowsForReel( i ) + 1; j++ )
					{
						tempSymbol = pListReelSets[ iCompanionIDToQuery ].GetHydraSymbolImage( i, j );
						if ( tempSymbol.IsBonusSymbol() )
						{				
							// For adjacent triggers, only bonus symbols that lie in an unbroken
							// run from the left are highlighted.
							if ( !GameDoesAdjacentBonusTriggers() || iCount == i )
							{
								tempWinningLine.AddSymbolOfInterest(i,j);
								tempWinningLine.SetWinningHydraSymbol( tempSymbol );
								tempSymbolList.Add( tempSymbol );					
							}
						}
					}	
				}
			}
			tempWinningLine.winningSymbolCount = tempSymbolList.Size();
			
			tempWinningLine.SetSymbolsInPayline( tempSymbolList );

			tempWinningLine.payboxColor = new PhantomColor( 253f / 255f, 140f / 255f, 0f / 255f, 1 );

			//Don't necessarily recalculate the winning line
			if ( pBonusInfo.bNeedsToShowPaylineInfo )
			{
				pListReelSets[ iCompanionIDToQuery ].AddWinningLine( tempWinningLine );
			}
			
			pBonusInfo.line = tempWinningLine;
		}
				
        public override void ClearOverlaysAndSetSymbolTypes()
        {
			base.ClearOverlaysAndSetSymbolTypes();
			
			if(IsDoingFreeSpins)
			{
				SetLockedSymbolTypes();
			}
					
		}
		
		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			if( DidTriggerFreeSpinBonus() )
			{
				
				// Bit 4 is recorded here, after the spin, and not at spin start like the
				// small-reel bits.
				if( DidBonusSymbolsTriggerFreeSpinBonus() )
				{
					TurnOnBonusSymbolsTriggeredFreeSpinBonus();
				}

				// A first trigger queues the optional transition and then the free spins. Inside
				// free spins the message bar only announces the retrigger count.
				if( !IsDoingFreeSpins )
				{
					SetMessageBarMessage("Bonus!");
					if( GameDoesDoTransIn() )
					{
						AddTransInBonusToQueue( theQueue );
					}
					AddFreeSpinsBonusToQueue( theQueue );
				}
				else
				{
					SetMessageBarMessage(GetNumberOfRetriggerSpinsAwarded()+" Spins Awarded");
				}
			}
			// Every base-game spin queues the BUCKETS bonus, which runs the big-win check.
			if(!IsDoingFreeSpins)
			{
				BonusInformation tempBonusInformation = new BonusInformation();
				tempBonusInformation.bHideHUDItems = false;
				tempBonusInformation.bNeedsToShowPaylineInfo = false;
				tempBonusInformation.bNeedToShowTriggeredText = false;
				tempBonusInformation.eTaskType = BonusRoundTasks.BONUS;
				tempBonusInformation.iUniqueID = GameConstants.BUCKETS;
				tempBonusInformation.fTimeToShowTriggered = 0;
				tempBonusInformation.fTimeToTransitionOutOf = 0;
				tempBonusInformation.m_bUsePayoutTaskQueue = false;

				AddBonusToQueue( tempBonusInformation, theQueue );

			}
			
			// On the last free spin with no retrigger, the locked wilds are released so they
			// cannot leak into a later round.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
			{
				ResetLockedReplicatedWildPresenceArrays();
			}
		}
		
		protected override void AddPostPayBonusRoundsToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			base.AddPostPayBonusRoundsToQueue( theQueue );
				
			// The transition out and after-transition bonuses are queued only on the final free
			// spin when no retrigger occurred.
			if ( GameDoesDoTransOut() && IsDoingFreeSpins && !bHasRetriggered && m_iNumberOfFreeSpins == 0)
			{ 
				AddTransOutBonusToQueue( theQueue );
			}

			if ( GameDoesAfterTransitionBonus() && IsDoingFreeSpins && !bHasRetriggered && m_iNumberOfFreeSpins == 0)
			{ 
				AddAfterTransitionBonusToQueue( theQueue ); 
			}
		}
		protected virtual float GetTimeToShowTriggeredForBonus( int iBonusID )
		{
			if (iBonusID == GameConstants.FREE_SPINS || iBonusID == GameConstants.FREE_SPINS_RETRIGGER_PAYOUTS)
			{
				return 0.0f;
			}
			
			if (iBonusID == GameConstants.FREE_SPINS_TRANSITION_IN_B)
			{
				// Transition B waits 1000 ms and most other bonuses 3000 ms. Insta-spin cuts
				// either to 5 ms. Free spins and retrigger payouts show instantly.
				return bInstaSpinsEnabled?5.0f:1000.0f;
			}
		
			return  bInstaSpinsEnabled?5.0f:3000.0f;
		}
		
		protected virtual float GetTimeToTransitionOutOfForBonus( int iBonusID )
		{
			if ( iBonusID == GameConstants.FREE_SPINS_TRANSITION_OUT )
			{
				return 0.0f;
			}
			return ( bInstaSpinsEnabled ? 1.0f : 3000.0f );
		}
		//Just a convenience function for getting the duration of certain types of animations for different computers (some games go 15 vs 30 fps for weak
		//laptops, so you might want animations to finish at the same time no matter what)
		protected virtual float GetAnimDurationFromAnimTileMap( AnimatingTileMap pAnim )
		{
			float fFPS = pAnim.GetFrameRate();
			float fEndFrame = pAnim.GetEndFrame();
			
			// The result is in milliseconds, despite the variable name: 1000 / fps * endFrame. At
			// 8 fps with end frame 16, that gives 2000 ms.
			float fSeconds = 1000.0f / fFPS * fEndFrame;
			
			return fSeconds;
		}
		protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID)
		{
			return mathModel.GetNumberOfInitialFreeSpins( iBonusTriggerStyle );
		}

		protected virtual int GetNumberOfRetriggerSpinsAwarded()
		{
			return mathModel.GetNumberOfRetriggerFreeSpins(0);
		}

		protected virtual void AddTransInBonusToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			BonusInformation tempBonusInformation = new BonusInformation();
			
			tempBonusInformation.bHideHUDItems = false;
			tempBonusInformation.bNeedsToShowPaylineInfo = true; //show the winline for free spin trigger
			tempBonusInformation.bNeedToShowTriggeredText = true;
			tempBonusInformation.eTaskType = BonusRoundTasks.BONUS;
			tempBonusInformation.iUniqueID = GameConstants.FREE_SPINS_TRANSITION_IN;
			tempBonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( tempBonusInformation.iUniqueID );
			tempBonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( tempBonusInformation.iUniqueID );
			tempBonusInformation.m_bUsePayoutTaskQueue = false; //payouts happen in the freeSpins featureBonus
			tempBonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus( tempBonusInformation, GetAppropriateReelSet() ); //base case here, its always going to be bonus reels
			AddBonusToQueue( tempBonusInformation, theQueue );
		}
		protected virtual void AddFreeSpinsBonusToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			BonusInformation tempBonusInformation = new BonusInformation();
			
			tempBonusInformation.bHideHUDItems = false;
			tempBonusInformation.bNeedsToShowPaylineInfo = true;
			tempBonusInformation.bNeedToShowTriggeredText = true;
			tempBonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			tempBonusInformation.iUniqueID = GameConstants.FREE_SPINS;
			tempBonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( tempBonusInformation.iUniqueID );
			tempBonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( tempBonusInformation.iUniqueID ); 
			tempBonusInformation.m_bUsePayoutTaskQueue = true; //payouts happen in the freeSpins featureBonus
			tempBonusInformation.iFreeSpinCount = GetNumberOfFreeSpinsAwarded( GetAppropriateReelSet() );
			tempBonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			 
			
			// Locked wilds are captured from whichever half or halves triggered, before the
			// free-spin set is calibrated.
			if ( DidTopSubreelsTriggerFreeSpinBonus() )
			{
				CheckForAndSetLockedWilds( ( int )DoubleMoneyBurstSlotConstantsHD.RowID.FIRST, ( int )DoubleMoneyBurstSlotConstantsHD.RowID.SECOND ); 
			}
							
			if ( DidBottomSubreelsTriggerFreeSpinBonus() )
			{
				CheckForAndSetLockedWilds( ( int )DoubleMoneyBurstSlotConstantsHD.RowID.THIRD, ( int )DoubleMoneyBurstSlotConstantsHD.RowID.FORTH ); 
			}
							
			if( GameDoesTransInB() )
			{
				BonusInformation tempBonusInformationTransInB = new BonusInformation();

				tempBonusInformationTransInB.bHideHUDItems = false;
				tempBonusInformationTransInB.bNeedsToShowPaylineInfo = false;
				tempBonusInformationTransInB.bNeedToShowTriggeredText = false;
				tempBonusInformationTransInB.eTaskType = BonusRoundTasks.BONUS;
				tempBonusInformationTransInB.iUniqueID = GameConstants.FREE_SPINS_TRANSITION_IN_B;
				tempBonusInformationTransInB.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( tempBonusInformationTransInB.iUniqueID );
				tempBonusInformationTransInB.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( tempBonusInformationTransInB.iUniqueID );
				tempBonusInformationTransInB.m_bUsePayoutTaskQueue = false;
				tempBonusInformationTransInB.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				// Transition B and click-to-continue are queued as sub-tasks of the free-spin
				// bonus, not in the main queue.
				tempBonusInformation.m_TaskQueue.Add( tempBonusInformationTransInB );
			}
			if( GameDoesClickToContinue() )
			{
				BonusInformation tempBonus = new BonusInformation();

				tempBonus.bHideHUDItems = false;
				tempBonus.bNeedsToShowPaylineInfo = false;
				tempBonus.bNeedToShowTriggeredText = false;
				tempBonus.eTaskType = BonusRoundTasks.BONUS;
				tempBonus.iUniqueID = GameConstants.FREE_SPINS_CLICK_TO_CONTINUE;
				tempBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( tempBonus.iUniqueID );
				tempBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( tempBonus.iUniqueID );
				tempBonus.m_bUsePayoutTaskQueue = false;
				tempBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				tempBonusInformation.m_TaskQueue.Add( tempBonus );
			}
			SetWinningLinesForBonus( tempBonusInformation, GetAppropriateReelSet() ); //base case here, its always going to be bonus reels
			AddBonusToQueue( tempBonusInformation, theQueue );
		}
		
		protected virtual void AddRetriggerBonusToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			BonusInformation tempBonus = new BonusInformation();

			tempBonus.bHideHUDItems = false;
			tempBonus.bNeedsToShowPaylineInfo = true;
			tempBonus.bNeedToShowTriggeredText = true;
			tempBonus.eTaskType = BonusRoundTasks.BONUS;
			tempBonus.iUniqueID = GameConstants.FREE_SPINS_RETRIGGER_PAYOUTS;
			tempBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( tempBonus.iUniqueID );
			tempBonus.fTimeToTransitionOutOf = 0;
			tempBonus.m_bUsePayoutTaskQueue = false;
			tempBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus( tempBonus, GetAppropriateReelSet() ); //base case here, its always going to be bonus reels
			AddBonusToQueue( tempBonus, theQueue );
		}
		
		protected virtual void AddFiveOfAKindBonusToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			BonusInformation tempBonusInformation = new BonusInformation();
			
			tempBonusInformation.bHideHUDItems = false;
			tempBonusInformation.bNeedsToShowPaylineInfo = false;
			tempBonusInformation.bNeedToShowTriggeredText = false;
			tempBonusInformation.eTaskType = BonusRoundTasks.BONUS;
			tempBonusInformation.iUniqueID = GameConstants.FIVE_OF_A_KIND_BONUS_ROUND;
			tempBonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( tempBonusInformation.iUniqueID );
			tempBonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( tempBonusInformation.iUniqueID );
			tempBonusInformation.m_bUsePayoutTaskQueue = false;
			tempBonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue( tempBonusInformation, theQueue );
		}
		
	protected virtual void AddTransOutBonusToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			BonusInformation tempBonusInformation = new BonusInformation();
			
			tempBonusInformation.bHideHUDItems = false;
			tempBonusInformation.bNeedsToShowPaylineInfo = false;
			tempBonusInformation.bNeedToShowTriggeredText = false;
			tempBonusInformation.eTaskType = BonusRoundTasks.BONUS;
			tempBonusInformation.iUniqueID = GameConstants.FREE_SPINS_TRANSITION_OUT;
			tempBonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( tempBonusInformation.iUniqueID );
			tempBonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( tempBonusInformation.iUniqueID );
			tempBonusInformation.m_bUsePayoutTaskQueue = false; //payouts happen in the freeSpins featureBonus
			tempBonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue( tempBonusInformation, theQueue );
		}
		
		protected virtual void AddAfterTransitionBonusToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			BonusInformation tempBonusInformation = new BonusInformation();
			
			tempBonusInformation.bHideHUDItems = false;
			tempBonusInformation.bNeedsToShowPaylineInfo = false;
			tempBonusInformation.bNeedToShowTriggeredText = false;
			tempBonusInformation.eTaskType = BonusRoundTasks.BONUS;
			tempBonusInformation.iUniqueID = GameConstants.FREE_SPINS_AFTER_TRANSITION;
			tempBonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( tempBonusInformation.iUniqueID );
			tempBonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( tempBonusInformation.iUniqueID );
			tempBonusInformation.m_bUsePayoutTaskQueue = false; //payouts happen in the freeSpins featureBonus
			tempBonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue( tempBonusInformation, theQueue );
		}

		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			if(GetCurrentBonusID() == (int)GameConstants.FREE_SPINS_TRANSITION_IN)
			{
				GetBonusTriggeredSample(GameConstants.FREE_SPINS_TRANSITION_IN).Play();
				lStoredBonusTriggerValue = GetTriggerAward();
			}
		}
		
		protected virtual PhantomSample GetBonusTriggeredSample( int iBonusTriggered )
		{
			return assetMap_HydraBase.pSAmple_ZBELL_03a2;
		}
				
		protected override void SetTriggeredBonusSymbolsToAnimate( WinningLineInfo line )
		{
			base.SetTriggeredBonusSymbolsToAnimate( line );
			if (GetCurrentBonusID() == GameConstants.FREE_SPINS_TRANSITION_IN||GetCurrentBonusID() == GameConstants.FREE_SPINS_RETRIGGER_PAYOUTS)
			{
				pListReelSets[ GetAppropriateReelSet() ].CreatePayline( line );
			}
		}
		
		public override void InitBonus()
		{
			base.InitBonus();
			switch (GetCurrentBonusID())
			{
				case GameConstants.FREE_SPINS_TRANSITION_IN:
 					InitFSTransIn();
					break;
				case GameConstants.FREE_SPINS_TRANSITION_IN_B:
 					InitFSTransInB();
					break;
				case GameConstants.FREE_SPINS_CLICK_TO_CONTINUE:
 					InitFSClickToContinue();
					break;
				case GameConstants.FREE_SPINS_RETRIGGER_PAYOUTS:
 					InitFSRetrigger();
					break;
				case GameConstants.FREE_SPINS_TRANSITION_OUT:
 					InitFSTransOut();
					break;
				case GameConstants.FIVE_OF_A_KIND_BONUS_ROUND:
 					InitFiveOfAKind();
					break;
				case GameConstants.FREE_SPINS_AFTER_TRANSITION:
 					InitAfterTransitionBonus();
					break;
				case GameConstants.BUCKETS:								// big win screen
					InitBigWinBonus();
					break;
						
			}
		}
		
		protected virtual void InitFSTransIn()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			if(!bInstaSpinsEnabled)
			{
				// StartTransInClosing returns the transition length. The dummy timer action placed
				// at its end blocks UpdateFSTransIn until the animation finishes. Under insta-spin
				// nothing is queued, so the timer completes at once.
				fStartTime += pFSTransition.StartTransInClosing(fStartTime, GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet()), iBonusTriggerStyle);
				pSprite_DummyTimer.QueueDummyAction(fStartTime, 1f);
			}
			SetFreeSpinWinOffset();
		}
		
		protected virtual void InitFSTransInB()
		{
			//this is being used as an action blocker, and won't generally be in slow games that have payouts happen during free spins
		}

		protected virtual void InitFSClickToContinue()
		{
			//this is being used as an action blocker, and won't generally be in slow games that have payouts happen during free spins
		}

		//handles the enumeration/award of additional bonus spins and display of additonal spins to play on the message bar
		protected virtual void InitFSRetrigger()
		{
			AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
		}

		//this kicks off the closing transition to indicate the end of the free spins bonus round
		protected virtual void InitFSTransOut()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			
			// The payout shown includes iFreeSpinWinOffset as well as the free-spin win.
			SetMessageBarPayout(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, 0);

			
			if(!bInstaSpinsEnabled)
			{
					string freeSpinPayoutStr = HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false, 1, true);
					fStartTime += pFSTransition.StartTransOutClosing(fStartTime, freeSpinPayoutStr);
					pSprite_DummyTimer.QueueDummyAction(fStartTime, 1f);
			}
			SlotEventDispatcher.Broadcast( new SlotEventFreeSpinsEnded( m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, GameConstants.FREE_SPINS ) );
			if(!bInstaSpinsEnabled)
			{
				pSprite_DummyTimer.QueueDummyAction(fStartTime, 1f);
			}
		}
		protected virtual void InitFiveOfAKind()
		{
			//no anims so far...
		}
		
		protected virtual void InitFSTallyBonus()
		{
			//reserved once we review for mouse clicks at payouts...
		}


		protected virtual void InitAfterTransitionBonus()
		{
			//no anims so far...
		}

		protected virtual void InitBigWinBonus()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();

			// The big-win level is judged on the spin win plus the free-spin win plus any stored
			// trigger award. If there is no big win, the timer just expires at once.
			if(((HydraDoubleMoneyBurstSlotCelebrationsHD)pSlotCelebrationManager).GetPayoutLevel(GetTotalBetAmount(true), GetDummyTotalWinAmount()+m_i64FreeSpinWinAmount + lStoredBonusTriggerValue) > 0)
			{
				fStartTime = ((HydraDoubleMoneyBurstSlotCelebrationsHD)pSlotCelebrationManager).StartBigWinAnimation();
			}
			if(!bInstaSpinsEnabled)
			{
				pSprite_DummyTimer.QueueDummyAction(fStartTime, 1f);
			}
			
		}

		//Because the winning lines coming from the server are unified into one request, and PhantomCasino will change winning lines if they are over the bet,
		//I pull down all multiple bet winning lines before the payouts methods are called, and cull out redundant symbol images.  I create winning line
		//info objects specific for visual presentation, and then just iterate through those when the meter sets call startPaytableCycle()
		protected virtual void SetupHeatMeter()
		{
			int i,j;
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			bFinishedShowingPaylineGroups = false;				
			// Lines come from whichever set is active. Wild symbols in them animate before the
			// lines are revealed one by one.
			if (IsDoingFreeSpins)
			{
				pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].SetDisplayPayboxes(false);
				currentWinningLinesFound = pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].GetDummyPaylines(GetTotalBetAmount( true ), m_iBetPerLine, IsDoingFreeSpins);
			}
			else
			{
				pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetDisplayPayboxes(false);
				currentWinningLinesFound = pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].GetDummyPaylines(GetTotalBetAmount( true ), m_iBetPerLine, IsDoingFreeSpins);
			}
			
			// With no winning lines, the sequence is marked finished at once and payboxes are
			// restored.
			if(currentWinningLinesFound.Size() == 0)
			{
				bFinishedShowingPaylineGroups = true;
				if (IsDoingFreeSpins)
				{
					pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].SetDisplayPayboxes(true);
				}
				else
				{
					pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetDisplayPayboxes(true);
				}
			}
				
			PhantomArrayList< HydraSymbol > tempSymbolList = new PhantomArrayList< HydraSymbol >();
			
			for ( i = 0; i < currentWinningLinesFound.Size(); i++ )
			{
				tempSymbolList = currentWinningLinesFound[ i ].GetSymbolsInPayline();
				for ( j = 0; j < currentWinningLinesFound[ i ].winningSymbolCount; j++ )
				{
					if ( tempSymbolList[ j ] != null && tempSymbolList[ j ].SymbolIsWild() )
						tempSymbolList[ j ].StartAnimation( WinningLineTypes.NORMAL_PAYLINE, false );
				}
			}
			currentPaylineShown = 0;
			if(!bInstaSpinsEnabled)
			{
				// The first line appears 250 ms after payouts start.
				pSprite_PaylineTimer.QueueDummyAction( fStartTime, 250.0f );
			}
			bHasPaylineTimerStarted = false;
		}

		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();
			iNumberOfBonusSymbolsLanded = 0;
		}

		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			float currentDuration = GetTransitionOutOfFreeSpinModeDuration();
			if (bInstaSpinsEnabled)
			{
				currentDuration = 5f;
			}
			if ( PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > currentDuration )
			{
				// Under insta-spin the wait is 5 ms instead of the configured duration. After it,
				// free-spin mode ends and the base reels are restored.
				IsDoingFreeSpins = false;
				AdjustFreeSpinStats(); //not reliant on animations finishing or not, so we can call it now just to be safe			
				ClearWinningLines();
				CalibrateNormalSpins();
				
				pSlotCelebrationManager.ResetWinAmount();
				m_bPaidOutThisSpin = false;
				
				CheckPayoutStatus();
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			UpdateGameLayers();
			if( GetCurrentBonusID() == GameConstants.FREE_SPINS_TRANSITION_IN )
			{
				UpdateFSTransIn();
			}	
			else if( GetCurrentBonusID() == GameConstants.FREE_SPINS_TRANSITION_IN_B )
			{
				UpdateFSTRansInB();
			}
			else if( GetCurrentBonusID() == GameConstants.FREE_SPINS_CLICK_TO_CONTINUE )
			{
				UpdateFSClickToContinue();
			}
			else if( GetCurrentBonusID() == GameConstants.FREE_SPINS_RETRIGGER_PAYOUTS )
			{
				UpdateFSRetrigger();
			}
			else if( GetCurrentBonusID() == GameConstants.FREE_SPINS_TRANSITION_OUT )
			{
				UpdateFSTransOut();
			}
			else if( GetCurrentBonusID() == GameConstants.FREE_SPINS_AFTER_TRANSITION )
			{
				UpdateAfterTransitionBonus();
			}
			else if( GetCurrentBonusID() == GameConstants.BUCKETS )
			{
				UpdateBigWinBonus();
			}
		}
		
		protected virtual void UpdateFSTransIn()
		{
			if ( pSprite_DummyTimer.ActionsComplete() )
			{
				pSlotCelebrationManager.StartFreeSpinMusic();
				CheckPayoutStatus();
			}
		}

		protected virtual void UpdateFSTRansInB()
		{
			if ( pSprite_DummyTimer.ActionsComplete() )
			{
				CheckPayoutStatus();
			}
		}
		
		protected virtual void UpdateFSClickToContinue()
		{
		}
		
		protected virtual void UpdateFSRetrigger()
		{
			if ( pSprite_DummyTimer.ActionsComplete() )
			{
				CheckPayoutStatus();
			}
		}

		protected virtual void UpdateFSTransOut()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			if ( pSprite_DummyTimer.ActionsComplete() )
			{
				// The base reel plate fades in while the free-spin plate fades out over the same
				// second.
				spriteReelPlate.QueueFade(fStartTime, 0.0f, 1f, 1.0f);
				spriteFreeSpinReelPlate.QueueFade(fStartTime, 1.0f, 0.0f, 1.0f);
				pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetIsVisible(true);
				pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetDoBroadcastLineInfo( true );

				pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].EndPaylineCycle(true);
				
				pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].SetIsVisible(false);
				pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].SetDoBroadcastLineInfo( false );
				
				CheckPayoutStatus();
			}
		}
		
		protected virtual void UpdateFSTransOutB()
		{
			if ( pSprite_DummyTimer.ActionsComplete() )
			{
				CheckPayoutStatus();
			}
		}

		protected virtual void UpdateAfterTransitionBonus()
		{
		}

		protected virtual void UpdateBigWinBonus()
		{
			if ( pSprite_DummyTimer.ActionsComplete() )
			{
				CheckPayoutStatus();
			}
		}
			
		protected virtual void UpdateHeatMeterState()
		{
			pSprite_PaylineTimer.Update();
			
			if ( bInstaSpinsEnabled)
			{
				bFinishedShowingPaylineGroups = true;
				return;
			}
			
			// A click skips the reveal sequence, shows the final total and line count, and starts
			// normal cycling.
			if (PhantomUtil.IsMouseButtonDown())
			{
				bFinishedShowingPaylineGroups = true;
				if (IsDoingFreeSpins)
				{
					pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].SetDisplayPayboxes(true);
				}
				else
				{
					pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetDisplayPayboxes(true);
				}
				
				SetMessageBarPayout(GetTotalWinAmount(), currentWinningLinesFound.Size());
				StartPaylineCycling( GetAppropriateReelSet() );
			}
			else if ( pSprite_PaylineTimer.ActionsComplete() )
			{
				if(currentPaylineShown < currentWinningLinesFound.Size())
				{	
					if ( currentWinningLinesFound[ currentPaylineShown ].winningLineType == WinningLineTypes.NORMAL_PAYLINE )
					{
						if (!IsDoingFreeSpins)
						{
							pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].CreatePayline( currentWinningLinesFound[ currentPaylineShown ] );				
						}
						else
						{
							pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].CreatePayline( currentWinningLinesFound[ currentPaylineShown ] );		
						}
						
						pSprite_PaylineTimer.QueuePlaySound( PhantomUtil.PhantomGetTimeMS(), GetCurrentWinlineSound() );
						if(currentPaylineShown < currentWinningLinesFound.Size() - 1)
						{
							// Every fourth sound gets a longer pause of 300 - 30 × set ms, while
							// the others follow after 25 ms. The set is capped at 8, so the pause
							// shrinks from 300 ms to 60 ms as lines pile up. No pause is queued
							// after the last line.
							if(currentPaylineSound % 4 == 0)
							{
								pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(),300.0f - currentPaylineSet * 30);
								if(currentPaylineSet < 8)
									currentPaylineSet++;
							}
							else
							pSprite_PaylineTimer.QueueDummyAction( PhantomUtil.PhantomGetTimeMS(), 25.0f );
						}
					}
					currentPaylineShown++;

					// The message bar counts up the lines revealed so far.
					SetMessageBarPayout(GetTotalWinAmount(), currentPaylineShown);
						
				}else{
					bFinishedShowingPaylineGroups = true;
					if (IsDoingFreeSpins)
					{
						pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].SetDisplayPayboxes(true);
					}
					else
					{
						pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetDisplayPayboxes(true);
					}
					StartPaylineCycling( GetAppropriateReelSet() );
				}
			}
		}
		
		public virtual PhantomSample[] GetWinlineSoundArray()
		{
			return pSample_BonusWinLine;
		}
		
		//increment but don't go past the last of the 16 sounds!
		public virtual PhantomSample GetCurrentWinlineSound()
		{
			// Sounds cycle through 16 slots and wrap to 0. The array must hold at least 16
			// entries.
			PhantomSample tempPhantomSample = GetWinlineSoundArray()[ currentPaylineSound ];
			currentPaylineSound++;
			if(currentPaylineSound  >= 16)
				currentPaylineSound = 0;
			return tempPhantomSample;
		}

		/// <summary>
		/// Renders all the sprites involved in bonus rounds.
		/// </summary>
		public override void RenderBonusRound()
		{
			//this is to contain the bonus overlay - a shared function that adds dashboard info full-screen, low skin curtains, and the feature meters as animated objs
			RenderReelStuff();
		}
		
		protected virtual void RenderReelStuff() //renamed but a virtual method from modified copy of super method that is safe for all games
		{	
			
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			
			RenderPreSymbolLayer();         
			RenderSymbolsLayer();           
			RenderSymbolOverlayLayer();     
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();  
			RenderGameOverlay();
			RenderCelebrations();           
			
			RenderPaylineLayer();           
			RenderPaylineOverlayLayer();    
		}

		//For all the winning messages and game level wins, this is the top Z index layer.  MAy need to break this out in the future
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pSprite_DummyTimer.Update();
		}
		
		protected override void RenderCelebrations()
		{

		    base.RenderCelebrations( );

		}


		public override void RenderPaylineOverlayLayer()
		{
			base.RenderPaylineOverlayLayer();
			if ( pSprite_RetriggerBackground != null )
			{
				pSprite_RetriggerBackground.Update();
				pSprite_RetriggerBackground.Draw();
			}
			RenderTransition();
		}

			
		//override on games that use the meter plate celebrations. The function that checks for null pointers should not be called directly because of this requirement.  The bonus round for wonka broadcasts a winningLineFound, and the drawing is controled by banners right now.
		protected override void RenderCelebrationWinMeters()
		{
			if ( pSlotCelebrationManager != null && m_eRenderState != RenderStates.SHOWING_PAYCHARTS )
			pSlotCelebrationManager.DrawWinMeterCelebrations();
		
		}
		
		private void RenderTransition()
		{
			pFSTransition.Draw();
		}


        /// <summary>
        /// Updates all the on-screen sprites.
        /// </summary>
        public override void UpdateGame()
        {
			base.UpdateGame();
			UpdateMessageBar();
			pFSTransition.Update();
        }
				
	
		/// <summary>
		/// Called by GameGUI to designate when Background music should play.
		/// </summary>
		public override void StartStoryboardMusic( float fFadeInTime )
		{
		}
		
		/// <summary>
		/// Called by GameGUI to designate when Background music should stop.
		/// </summary>
		public override void StopStoryboardMusic( float fFadeOutTime )
		{
		}
		
		protected virtual int GetNumberOfIdenticalSymbolsOnFirstTwoReels( int iSetID, int iStartRowID, int iEndRowInclusiveID)

		{
			int i;int j;

			HydraSymbol tempLeftHandSymbol = null;
			HydraSymbol tempRightHandSymbol;

			// The count starts at 1 because the first cell examined is the reference symbol
			// itself. The loop runs reel 0 then reel 1 across the given row range and returns at
			// the first cell that neither matches nor is joined by a wild. A result of 4 therefore
			// means every cell in the 2×2 block agrees.
			int iNumberOfIdenticalSymbols = 1;
			for ( i = 0; i < 2; i++ )
			{
				for ( j = iStartRowID; j <= iEndRowInclusiveID; j++ )
				{
					if ( tempLeftHandSymbol == null )
					{
						tempLeftHandSymbol = pListReelSets[ iSetID ].GetHydraSymbolImage( i, j ); 
							//Replace leftHandSymbol with a wild symbol if we are just dealiing with a wild replicate
						if ( bIsLocationAReplicatedWild[ i ][ j ] )
						{
							tempLeftHandSymbol = GetDummyWildHydraSymbol(); 
						}
					}
					else
					{
						tempRightHandSymbol = pListReelSets[ iSetID ].GetHydraSymbolImage( i, j );
						// Cells match when their symbol indices are equal or when a wild bridges
						// them, including a wild replicated into the right-hand cell.
						if (tempLeftHandSymbol.GetIndex() == tempRightHandSymbol.GetIndex() || IsAWildPresent(tempLeftHandSymbol,tempRightHandSymbol, i,j ) )
						{
							iNumberOfIdenticalSymbols++;
							// Reset teh left hand symbol if its a wild or wild replicate
							if ( tempLeftHandSymbol.SymbolIsWild() && !bIsLocationAReplicatedWild[ i ][ j ] )
								tempLeftHandSymbol = tempRightHandSymbol; 
						}
						else
							return iNumberOfIdenticalSymbols;
					}

				}	
			}
			return iNumberOfIdenticalSymbols;
		}
		
		protected virtual HydraSymbol GetDummyWildHydraSymbol()
		{
			PhantomLog.DebugWarning( "Please override GetDummyWildHydraSymbol function in your derived class to return a clone of the wild symbol" );
			return null;
		}
		
		private bool IsAWildPresent( HydraSymbol leftHandSymbol, HydraSymbol rightHandSymbol, int iRightHandReelID, int iRightHandRowID )
		{
			bool isAWildPresent = ( ( leftHandSymbol.SymbolIsWild() && rightHandSymbol.WildsCountAsThis() ) 
			                	|| ( leftHandSymbol.WildsCountAsThis() && rightHandSymbol.SymbolIsWild() ) );

			if ( !isAWildPresent )
				isAWildPresent = bIsLocationAReplicatedWild[ iRightHandReelID ][ iRightHandRowID ] && leftHandSymbol.WildsCountAsThis();
			return isAWildPresent;
		}
		
		public override void CalibrateFreeSpins()
		{					
			base.CalibrateFreeSpins();
			
			int iSubReelID = 0;
			int iRowID = 0;

			pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetIsActive(false);
			pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetIsVisible(false);
			pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetDoBroadcastLineInfo( false );

			pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].RandomizeReels();
			for(iSubReelID = 0;iSubReelID < 2;iSubReelID++)
			{
				for(iRowID = (int)DoubleMoneyBurstSlotConstantsHD.RowID.FIRST;iRowID < 5;iRowID++)
				{
					// Only rows of a triggering half lock. Their symbols are copied from the main
					// set into the free-spin set after the randomisation, so the locked cells
					// match the triggering spin.
					if(DidTopSubreelsTriggerFreeSpinBonus() && iRowID < (int)DoubleMoneyBurstSlotConstantsHD.RowID.THIRD )
					{
						SetUpFSLockedSymbolOnSubReels(iSubReelID, iRowID);
					}
					if(DidBottomSubreelsTriggerFreeSpinBonus() && iRowID > (int)DoubleMoneyBurstSlotConstantsHD.RowID.SECOND)
					{
						SetUpFSLockedSymbolOnSubReels(iSubReelID, iRowID);
					}
				}
			}
			
			pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].SetIsActive(true);
			pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].SetIsVisible(true);
			pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].SetDoBroadcastLineInfo( true );
		}
			
		protected virtual void SetUpFSLockedSymbolOnSubReels(int iReelID, int iRowID)
		{
			SetSymbolType((int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET, iReelID, iRowID, pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].GetHydraSymbolImage(iReelID, iRowID).GetIndex());
			
			// The locked symbol and its overlay sprite are clones, so later changes to the reel's
			// symbol do not alter them.
			HydraSymbol newSymbol = pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ].GetHydraSymbolImage(iReelID, iRowID).Clone(false);
			PhantomSprite newSprite =  new PhantomSprite( newSymbol.GetAnimatingComposition().Clone());
			newSprite.SetCurrentTile(newSymbol.GetIndex());
			newSprite.SetMidPosition(newSymbol.GetMidPosition());
			
			pSprites_FSLockedSymbols[ iReelID ][ iRowID ] = newSprite;
			pSymbols_FSLocked[ iReelID ][ iRowID ] = newSymbol.Clone(false);
			bIsLockedSubSymbol[ iReelID ][ iRowID ] = true;
		}
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ].SetIsActive(true);
			pListReelSets.At( (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ).SetIsVisible(true);
			pListReelSets.At( (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET ).SetDoBroadcastLineInfo( true );

			pListReelSets[ (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET].SetIsActive(false);
			pListReelSets.At( (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ).SetIsActive(false);
			pListReelSets.At( (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ).SetIsVisible(false);
			pListReelSets.At( (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.FREE_SPIN_SET ).SetDoBroadcastLineInfo( false );
			
			//clear out the locked symbol stuff, because they will be dirty
			ClearLockedSymbolsStuff();
			
		}
		
		protected virtual void ClearLockedSymbolsStuff()
		{
			int o = 0;
			int i = 0;
			
			for(o = 0;o < 2;o++)
			{

				for(i = 0;i < 5;i++)
				{
					bIsLockedSubSymbol[o][i] = false;
					pSymbols_FSLocked[ o ][ i ] = null;
					pSprites_FSLockedSymbols[ o ][ i ] = null;
				}
			}
		}
			
		protected virtual bool DoesGameHaveReplicatingWilds()
		{
			//this is the base case. override in this class or derived class where this is true
			return false;
		}
				
		private void CheckAndPrepareForWildReplicationOnReel(int iReelID)
		{
			int ii;
			int iCompanionRow = 0;
			
			for ( ii = 1; ii <= pListReelSets[ GetAppropriateReelSet() ].GetNumberOfVisibleRowsForReel( iReelID ); ii++ )
			{
				// A cell counts as a wild source if it shows a wild or was locked as a wild when
				// free spins were awarded.
				if ( pListReelSets[ GetAppropriateReelSet() ].GetHydraSymbolImage( iReelID, ii ).SymbolIsWild() || bIsLocationALockedWild[iReelID][ii])
				{
					iCompanionRow = GetCompanionRowForWildReplication(ii);
					// In the base game every wild replicates to its companion row.
					if ( !IsDoingFreeSpins )
					{//simple case, to duplicated later whether or not locked
						bIsLocationAReplicatedWild[ iReelID ][iCompanionRow] = true;
					}
					else if ( bIsLocationALockedWild[ iReelID ][ ii ] || ( !bIsLockedSubSymbol[ iReelID ][ ii ] && pListReelSets[ GetAppropriateReelSet() ].GetHydraSymbolImage( iReelID, ii ).SymbolIsWild() ) )
					{
						//Replicate wild situation for free reel spin
						bIsLocationAReplicatedWild[ iReelID ][ iCompanionRow ] = true;
					}
					// Locked wilds play their replication effect at spin start, because their
					// sub-reels never show a landing.
					if ( IsDoingFreeSpins && bIsLocationALockedWild[ iReelID ][ ii ] )
					{
						ActivateReplicatingWildGraphicsAndSfx( iReelID,ii );	
					}
				}
			}
		}
		
		/// <summary>
		/// Wilds replicate between the upper and lower halves: FIRST↔THIRD and SECOND↔FORTH. Any
		/// other row gives -1, and callers would then index the presence arrays with -1.
		/// </summary>
		protected virtual int GetCompanionRowForWildReplication(int iRowID)
		{
			switch(iRowID)
			{
				case (int)DoubleMoneyBurstSlotConstantsHD.RowID.FIRST:     return (int)DoubleMoneyBurstSlotConstantsHD.RowID.THIRD;
				case (int)DoubleMoneyBurstSlotConstantsHD.RowID.SECOND:    return (int)DoubleMoneyBurstSlotConstantsHD.RowID.FORTH;
				case (int)DoubleMoneyBurstSlotConstantsHD.RowID.THIRD:     return (int)DoubleMoneyBurstSlotConstantsHD.RowID.FIRST;
				case (int)DoubleMoneyBurstSlotConstantsHD.RowID.FORTH:     return (int)DoubleMoneyBurstSlotConstantsHD.RowID.SECOND;
				default:				    return -1;
			}
		}
				
		private void ResetReplicatedWildPresenceArrays()
		{
			int i;
			int j;
			
			for ( j = 0; j < bIsLocationAReplicatedWild.Length; j++ )
			{
				for ( i = 0; i < bIsLocationAReplicatedWild[ j ].Length; i++ )
				{
					bIsLocationAReplicatedWild[ j ][ i ] = false;
				}
			}
		}
		
		private void ResetLockedReplicatedWildPresenceArrays()
		{
			for ( int j = 0; j < bIsLocationALockedWild.Length; j++ )
			{
				for ( int i = 0; i < bIsLocationALockedWild[ j ].Length; i++ )
				{
					bIsLocationALockedWild[ j ][ i ] = false;
				}
			}
		}

		protected bool DoesAReplicatedWildExist()
		{
			bool bIsPresent = false;
			for (int j = 0; j < bIsLocationAReplicatedWild.Length; j++ )
			{
				for (int i = 0; i < bIsLocationAReplicatedWild[ j ].Length; i++ )
				{
					bIsPresent = bIsLocationAReplicatedWild[ j ][ i ];
					if(bIsPresent)
						return bIsPresent;
				}
			}
			return bIsPresent;
		}

		protected void SetReplicatedWildsSymbolTypes( int iReplicatedSymbol )
		{
			for ( int j = 0; j < bIsLocationAReplicatedWild.Length; j++ )
			{
				for ( int i = 0; i < bIsLocationAReplicatedWild[ j ].Length; i++ )
				{
					if ( bIsLocationAReplicatedWild[ j ][ i ] )
					{
						pListReelSets[ GetAppropriateReelSet() ].SetSymbolType( j, i, iReplicatedSymbol );
					}
				}
			}
		}

		protected virtual int GetSymbolIndexForReplicatedSymbol()
		{
			return -1;
		}

		protected virtual void ActivateReplicatingWildGraphicsAndSfx(int iReelID, int iSourceRowID)
		{
		}
		
		protected virtual int GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus()
		{
			return 0;
		}
		private void SetSmallReelBonusTriggeredTypes()
		{
			// Four identical symbols (wilds counted) across rows FIRST–SECOND of the two small
			// reels on the main set trigger the top-style free spins. Rows THIRD–FORTH below do
			// the same for the bottom style. Both can trigger on the same spin.
			if( GetNumberOfIdenticalSymbolsOnFirstTwoReels( (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET,
			                                               ( int )DoubleMoneyBurstSlotConstantsHD.RowID.FIRST,
			                                               ( int )DoubleMoneyBurstSlotConstantsHD.RowID.SECOND) == 4 )
			{
				TurnOnTopReelTriggeredFreeSpinBonus();
			}
			if( GetNumberOfIdenticalSymbolsOnFirstTwoReels( (int)DoubleMoneyBurstSlotConstantsHD.ReelSetID.MAIN_SET,
			                                               ( int )DoubleMoneyBurstSlotConstantsHD.RowID.THIRD,
			                                               ( int )DoubleMoneyBurstSlotConstantsHD.RowID.FORTH) == 4 )
			{
				TurnOnBottomReelTriggeredFreeSpinBonus();
			}
		}
		
		private void CheckForAndSetLockedWilds( int iStartRowID, int iEndRowInclusiveID )
		{
			for(int ii = (int)DoubleMoneyBurstSlotConstantsHD.ReelID.TOP;ii < (int)DoubleMoneyBurstSlotConstantsHD.ReelID.BOTTOM + 1;ii++)
			{
				for(int jj = iStartRowID; jj <= iEndRowInclusiveID;jj++)
				{
					bIsLocationALockedWild[ii][jj] = pListReelSets[ GetAppropriateReelSet() ].GetHydraSymbolImage(ii, jj).SymbolIsWild();
				}
			}
		}
		
		private void TurnOnTopReelTriggeredFreeSpinBonus()
		{
			// iBonusTriggerStyle is a bit set: 1 = top small reels, 2 = bottom small reels, 4 =
			// bonus symbols on the large reels. A spin that triggers both top and bottom gives 3,
			// with bonus symbols as well 7. The whole value is passed to
			// GetNumberOfInitialFreeSpins and to the transition.
			iBonusTriggerStyle |= 1;
		}
		
		private void TurnOnBottomReelTriggeredFreeSpinBonus()
		{
			iBonusTriggerStyle |= 2;
		}
		
		private void TurnOnBonusSymbolsTriggeredFreeSpinBonus()
		{
			iBonusTriggerStyle |= 4;
		}

		/// <summary>
		/// Tests only bit 1, so other trigger styles set alongside it do not affect the result.
		/// </summary>
		protected bool DidTopSubreelsTriggerFreeSpinBonus()
		{
			return ( iBonusTriggerStyle & 1 ) == 1;
		}
		
		protected bool DidBottomSubreelsTriggerFreeSpinBonus()
		{
			return ( iBonusTriggerStyle & 2 ) == 2;
		}
		
		/// <summary>
		/// This does not read bit 4. It asks the derived count directly, and more than two bonus
		/// symbols, that is three or more, counts as a trigger. The base count is 0, so bonus
		/// symbols never trigger unless a derived class overrides it.
		/// </summary>
		protected bool DidBonusSymbolsTriggerFreeSpinBonus()
		{
			return GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus() > 2;
		}
		
		protected bool DidTriggerFreeSpinBonus()
		{
			return DidTopSubreelsTriggerFreeSpinBonus() || DidBottomSubreelsTriggerFreeSpinBonus() || DidBonusSymbolsTriggerFreeSpinBonus();
		}

		
		protected virtual void InitTransitionCoords()
		{
			// Destination and source rects are normalised. Sources start off-screen (below, or
			// left and right) so the pieces slide into place. Index 2 is never assigned, and
			// indices 9–15 have no source.
			pRects_TransitionCoordsDestination = new PhantomRect[16];
			pRects_TransitionCoordsDestination[0] = new PhantomRect( 0.35390624f, 0.175f, 0.29296875f, 0.5208333f );
			pRects_TransitionCoordsDestination[1] = new PhantomRect( 0.33046874f, 0.16388889f, 0.33828124f, 0.5388889f );
			pRects_TransitionCoordsDestination[7] = new PhantomRect( 0.3015625f, 0.08194444f, 0.396875f, 0.70416665f );
			pRects_TransitionCoordsDestination[8] = new PhantomRect( 0.3015625f, 0.29027778f, 0.396875f, 0.70416665f );
			pRects_TransitionCoordsDestination[3] = new PhantomRect( 0.496875f, 0.375f, 0.378125f, 0.475f );
			pRects_TransitionCoordsDestination[4] = new PhantomRect( 0.125f, 0.016666668f, 0.3734375f, 0.47777778f );
			pRects_TransitionCoordsDestination[5] = new PhantomRect( 0.4875f, 0.016666668f, 0.3875f, 0.43055555f );
			pRects_TransitionCoordsDestination[6] = new PhantomRect( 0.125f, 0.43333334f, 0.3890625f, 0.41666666f );	
			pRects_TransitionCoordsDestination[9] = new PhantomRect( 0.44140625f, 0.18611111f, 0.109375f, 0.08055556f );
			pRects_TransitionCoordsDestination[10] = new PhantomRect( 0.3796875f, 0.26805556f, 0.23671874f, 0.06666667f );
			pRects_TransitionCoordsDestination[11] = new PhantomRect( 0.35859376f, 0.33888888f, 0.28359374f, 0.06666667f );
			pRects_TransitionCoordsDestination[12] = new PhantomRect( 0.35859376f, 0.40555555f, 0.28359374f, 0.06666667f );
			pRects_TransitionCoordsDestination[13] = new PhantomRect( 0.3796875f, 0.47361112f, 0.23671874f, 0.06666667f );
			pRects_TransitionCoordsDestination[14] = new PhantomRect( 0.3796875f, 0.5416667f, 0.23671874f, 0.06666667f );
			pRects_TransitionCoordsDestination[15] = new PhantomRect( 0.43203124f, 0.6097222f, 0.1390625f, 0.06666667f );
			
			pRects_TransitionCoordsSource = new PhantomRect[16];
			pRects_TransitionCoordsSource[0] = new PhantomRect( 0.35390624f, 1.0222223f, 0.29296875f, 0.5208333f );
			pRects_TransitionCoordsSource[1] = new PhantomRect( 0.33046874f, 1.0111111f, 0.33828124f, 0.5388889f );
			pRects_TransitionCoordsSource[7] = new PhantomRect( 0.3015625f, 0.9291667f, 0.396875f, 0.70416665f );
			pRects_TransitionCoordsSource[8] = new PhantomRect( 0.3015625f, 1.1375f, 0.396875f, 0.70416665f );
			pRects_TransitionCoordsSource[3] = new PhantomRect( 0.965625f, 0.375f, 0.378125f, 0.475f );
			pRects_TransitionCoordsSource[4] = new PhantomRect( -0.34375f, 0.016666668f, 0.3734375f, 0.47777778f );
			pRects_TransitionCoordsSource[5] = new PhantomRect( 0.95625f, 0.016666668f, 0.3875f, 0.43055555f );
			pRects_TransitionCoordsSource[6] = new PhantomRect( -0.34375f, 0.43333334f, 0.3890625f, 0.41666666f );	
		}
		
		//This method sets the locked small reel symbols into the proper state for display during the free spins - its different from regular mode because
		//some symbols are locked and don't spin between free spins.
		protected virtual void SetLockedSymbolTypes()
		{
			int o = 0;
			int i = 0;

			for(o = 0;o < 2;o++)
			{
				for(i = 1;i < 5;i++)
				{
					if(bIsLockedSubSymbol[o][i])
					{
						
						if(pSymbols_FSLocked[o][i] != null)
						{
							SetSymbolType(1, o, i, pSymbols_FSLocked[o][i].GetIndex());
						}

						// Where a wild replicates onto a locked cell, the locked overlay is hidden
						// so the wild shows through.
						if(bIsLocationAReplicatedWild[o][i])
						{
							pSprites_FSLockedSymbols[o][i].SetFadeLevel(0);
						}

					}
				}
			}
		}
		
		protected virtual void TurnOnLockedReelsSprites()
		{
			int o = 0;
			int i = 0;
			for(o = 0;o < pSprites_FSLockedSymbols.Length;o++)
			{
				for(i = 1;i < pSprites_FSLockedSymbols[o].Length;i++)
				{
					if(pSprites_FSLockedSymbols[o][i] != null)
					{
						pSprites_FSLockedSymbols[o][i].SetFadeLevel(1);	
					}
					
				}
			}
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return bInstaSpinsEnabled ? 1.0f : 10.0f;
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return bInstaSpinsEnabled ? 1.0f : 10.0f ;
		}
		
		public override void FadeBackToBaseReelPlate(float fDuration)
		{
			//bypass this logic, we redid it, it introduces a small graphical glitch
			return;
		}
		public override void UpdatePaylineLayer()
		{
			if ( bInstaSpinsEnabled)
				return;
		
			if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
			{
				if ( !bFinishedShowingPaylineGroups )
				{	
					UpdateHeatMeterState();
				}		
				else if ( PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > m_fPaylineCycleRate || HasShownAllWinningPaylines() || bInstaSpinsEnabled)
				{
					AdvanceWinningLines();
					m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				}
			}
		}
		protected override void StartPaylineCycling( int iSetID )
		{
			// Normal cycling starts only after the line-by-line reveal has finished.
			if ( bFinishedShowingPaylineGroups )
				pListReelSets[ iSetID ].SetPaylinesToCycle( GetPaylineCycleInterval() );
		}
		
		protected virtual long GetTriggerAward()
		{
			return 0;
		}
		
		public static bool CONFIG_bDisplayMeters					= true;
		public static bool CONFIG_bUseWideTotalBetMeter				= true;
		public static bool CONFIG_bDisplayMenuButton				= true;
		public static bool CONFIG_bDisplayButtonMouseOvers			= true;
		#endregion
		
	}
}
