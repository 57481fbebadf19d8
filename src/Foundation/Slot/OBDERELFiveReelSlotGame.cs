/*
 * Runs an abstract five-reel slot game with its own dashboard, sounds, fonts and payout
 * presentation on top of FiveReelSlotGame. The staged Init overrides build everything from one
 * asset bundle, in order: InitAssetBundles loads raw textures and samples, then later stages wrap
 * them in textures, tile maps, fonts, texts, sprites, buttons and finally the payline highlighter
 * and renderer. Each stage reads fields filled by the ones before it. Player input goes through
 * FireAction, which checks the game state and either acts or hurries the current payout to its
 * end. After a spin, SetSlotToPayout starts either the five-of-a-kind animation, which ends in
 * PostFiveOfAKind, or StartCountup. PlayPayingOutSound then picks a sound tier whose delay also
 * sets the pace at which the per-frame paying-out states move won credits into the meters.
 * m_iMaxRepeatPlayState is shared by the bet handlers and SetCaseButtonsEnabled to choose which of
 * the max-bet, play and repeat buttons is live.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Abstract base for games that share this dashboard and payout presentation. Subclasses change
	/// behaviour through the virtual hooks near the end, such as DrawPayboxesAroundSpecificSymbols,
	/// NeedToShowFiveOfAKind, DoesGameUseBigWins and GetBigWinSoundDuration.
	/// </summary>
	public abstract class OBDERELFiveReelSlotGame	: FiveReelSlotGame
	{
		//configs
		public static bool					drawSlotInPaycharts						= true;
		/// <summary>
		/// These flags, and drawSlotInPaycharts above, are static. A value set for one game stays
		/// in force for every instance until Dispose puts the defaults back. When
		/// drawSlotInPaycharts is false, Draw skips the reel layers while the paycharts are up.
		/// </summary>
		public static bool					useHelpScreenSubRegion					= false;
		/// <summary>
		/// Default is the whole screen. When useHelpScreenSubRegion is true, Draw and HandleInput
		/// switch DrawUtils to this rect around paychart rendering and hit-testing, then restore
		/// the previous region.
		/// </summary>
		public static PhantomRect			helpScreenSubRegion						= new PhantomRect( 0.0f, 0.0f, 1.0f, 1.0f );
		/// <summary>
		/// RenderPaycharts draws a help button's hover image only while mouse button 0 is held,
		/// unless this flag is true, in which case hovering alone is enough.
		/// </summary>
		public static bool					CONFIG_bUseHelpscreenButtonMouseOverHighlights	= false;
		public static bool					denomFixedAtOneCent						= false;
		public static bool					CONFIG_drawingRetailMessageText			= true;
		public static bool					CONFIG_ShowRetailDashboardText			= true;
		/// <summary>
		/// Gates drawing, per-frame updating and enabling of the dashboard buttons, and the
		/// play-button particle burst. It also controls whether the denomination button reacts to
		/// visibility events.
		/// </summary>
		public static bool					CONFIG_ShowRetailDashboardButtons		= true;
		/// <summary>
		/// When false, RenderCreditAndBetInformation skips the rolling-credit frames even while
		/// bShowingWinAnimation is set.
		/// </summary>
		public static bool					CONFIG_ShowRetailWinAnimation			= true;
		/// <summary>
		/// When false, the standard big-win banner is still drawn, but without the amount on it.
		/// </summary>
		public static bool					CONFIG_ShowBigWinText					= true;
		/// <summary>
		/// Per instance, unlike the static flags above. SetAllReelsToSpin picks and plays a random
		/// spin track only when this is true and free spins are not running.
		/// </summary>
		public        bool					storyboardOn    						= true;

		/// <summary>
		/// When true, RenderPaycharts hands over wholly to the base implementation instead of
		/// drawing the payglass pages and the local button panel.
		/// </summary>
		protected bool								useBaseClassFunctionality			= false;
			
		/// <summary>
		/// Hidden until StartFiveOfAKindAnim. Its finished action queue is what moves the game from
		/// SHOWING_FIVE_OF_A_KIND on to PostFiveOfAKind.
		/// </summary>
		protected PhantomSprite						fiveOfAKindSprite					= null;
		protected PhantomTileMap					fiveOfAKindTileMap					= null;
		protected PhantomSample						fiveOfAKindSample					= null;
		protected PhantomTexture					slotCaseDrawable					= null;
		protected PhantomTexture					obderelInnerPaybox						= null;
		protected PhantomTexture					obderelOuterPaybox						= null;
		protected PhantomTexture					obderelPayline							= null;
		protected PhantomTexture					obderelPaylineSurround					= null;
		/// <summary>
		/// Thirteen frames cut from the atlas in InitPhantomTextures. RenderCreditAndBetInformation
		/// cycles them as the rolling-credits animation.
		/// </summary>
		protected PhantomTexture[]					winAnims							= null;

		/// <summary>
		/// Filled in InitAssetBundles. The bet handlers pick one by the number of lines bet, using
		/// the mapping shown in HandleIncreaseBetButton.
		/// </summary>
		protected PhantomSample[]					lineSamples							= new PhantomSample[30];
		/// <summary>
		/// Nine spin tracks. SetAllReelsToSpin picks one at random from the first
		/// m_iNumberOfReelSpinSamples, which InitPreAssetVariables sets to 9.
		/// </summary>
		protected PhantomSample[]					reelSpinSamples						= new PhantomSample[9];
		/// <summary>
		/// Payout tiers 1 to 19 from PlayPayingOutSound select entries 0 to 18 here.
		/// </summary>
		protected PhantomSample[]					bangSamples							= new PhantomSample[19];
		/// <summary>
		/// Every slot gets an object, but only entries 3 to 18 load a sound. PlayPayingOutSound
		/// passes a stinger only for tiers above 3, which are exactly those entries.
		/// </summary>
		protected PhantomSample[]					stingerSamples						= new PhantomSample[19];
		/// <summary>
		/// Chosen by GetBetPerLineRestrictedIndex when the bet per line changes and
		/// CONFIG_playBetChangeSamples is set.
		/// </summary>
		protected PhantomSample[]					linemechSamples						= new PhantomSample[5];

		/// <summary>
		/// Built from two textures in InitPhantomTileMaps: the second sheet's cells are appended
		/// after the first sheet's.
		/// </summary>
		protected PhantomTileMap					obderelPaylineAnimationTileMap			= null;

		protected PhantomTexture					largeOneCent						= null;

		protected Texture2D							obderelAtlasTexture						= null;
		protected Texture2D							obderelPaylineTexture					= null;
		protected Texture2D							obderelInnerPayboxTexture				= null;
		protected Texture2D							obderelOuterPayboxTexture				= null;
		protected Texture2D							obderelPaylineSurroundTexture			= null;
		protected Texture2D							obderelPaylineAnimation1Texture			= null;
		protected Texture2D							obderelPaylineAnimation2Texture			= null;
		protected Texture2D							payInfoFontTexture					= null;
		protected Texture2D 						texture2dCanvas_CreditsBetFont		= null;
		protected Texture2D							largeOneCentTexture					= null;
		protected Texture2D							anticipationTexture					= null;
		protected Texture2D							fiveOfAKindTexture					= null;

		/// <summary>
		/// Digit font for the credit and bet meters. It holds only digits, '$', ',' and '.', so the
		/// strings drawn with it are expected to use just those characters.
		/// </summary>
		protected PhantomFont						obderelDashboardCreditsFont				= null;
		/// <summary>
		/// The three win-meter sizes are swapped onto winText each frame depending on how long the
		/// formatted win string is.
		/// </summary>
		protected PhantomFont						winMeterLargeFont					= null;
		protected PhantomFont						winMeterMediumFont					= null;
		protected PhantomFont						winMeterSmallFont					= null;
		protected PhantomFont						payInfoFont							= null;
		protected PhantomFont						obderelLinesPlayedFont					= null;
		protected PhantomText						obderelLinesPlayedText					= null;
		protected PhantomFont						obderelCreditsPerLineFont				= null;
		protected PhantomText						obderelCreditsPerLineText				= null;

		protected Texture2D							obderelMessageCenterFontTexture			= null;
		protected Texture2D							obderelMessageStrokeFontTexture			= null;
		protected PhantomFont						obderelMessageStrokeFont				= null;
		protected PhantomFont						obderelMessageCenterFont				= null;
		/// <summary>
		/// The stroke and centre texts always carry the same string and position. The centre text
		/// is drawn over the stroke text, and only the centre text is tinted.
		/// </summary>
		protected PhantomText						obderelMessageCenterText				= null;
		protected PhantomText						obderelMessageStrokeText				= null;

		protected Texture2D							fontWinMeterFontS					= null;
		protected Texture2D							fontWinMeterFontM					= null;
		protected Texture2D							fontWinMeterFontL					= null;

		protected PhantomButton						collectButton						= null;
		protected PhantomButton						linesPlayedMinusButton				= null;
		protected PhantomButton						linesPlayedPlusButton				= null;
		protected PhantomButton						creditsPerLineMinusButton			= null;
		protected PhantomButton						creditsPerLinePlusButton			= null;
		protected PhantomButton						obderelMaxBetButton						= null;
		protected PhantomButton						obderelRepeatBetButton					= null;
		protected PhantomButton						obderelPlayButton						= null;
		protected PhantomButton						winAreaCreditsOrCashToggleButton	= null;
		/// <summary>
		/// Opens the paycharts through HandleMenuButton and is bound to the Period key.
		/// </summary>
		protected OBDERELBigDashboardButton				menuButton							= null;
		protected OBDERELBigDashboardButton 			pm									= null;	//point money
		protected OBDERELSmallDashboardButton			decreaseBetButton					= null;
		protected OBDERELSmallDashboardButton			increaseBetButton					= null;

		/// <summary>
		/// Filled by InitCoords. It serves as both the normal and pressed rect of an invisible
		/// toggle button, so it is a hit area only.
		/// </summary>
		protected PhantomRect						winAreaCashCreditsToggleRect;
		protected Texture2D							paychartButtonPanelTexture			= null;
		protected PhantomTexture					paychartPanel						= null;
		protected PhantomTexture					paychartPrevButton					= null;
		protected PhantomTexture					paychartReturnButton				= null;
		protected PhantomTexture					paychartNextButton					= null;
		protected PhantomTileMap					anticipationTileMap					= null;
		protected AnimatingTileMap					anticipationAnimatingTileMap		= null;

		/// <summary>
		/// Set by DoReelAnticipation and cleared when any reel lands or a skill stop is made. While
		/// it is true, RenderGameOverlay draws the anticipation overlay on anticipationReel.
		/// </summary>
		protected bool								bDoingAnticipation					= false;
		/// <summary>
		/// Reel column for the anticipation overlay. It is always drawn centred on row 2 of that
		/// reel.
		/// </summary>
		protected int								anticipationReel					= 0;

		protected PhantomSample						anticipationSound					= null;

		protected PhantomText						creditsText							= null;
		protected PhantomText						betText								= null;
		protected PhantomText						winText								= null;
		protected PhantomText						freeSpinsRemainingText				= null;

		/// <summary>
		/// Normalised screen point where the five-of-a-kind sprite is centred: horizontally
		/// centred, near the top.
		/// </summary>
		protected PhantomPoint						fiveOfAKindAnimCoord				= new PhantomPoint( 0.5f, 0.075f );

		/// <summary>
		/// Frame index 0 to 12 into winAnims. RenderCreditAndBetInformation advances it when more
		/// than 77 ms have passed since lastWinAnimUpdateTime.
		/// </summary>
		protected int								currentWinAnimFrame					= 0;
		protected float								lastWinAnimUpdateTime				= 0.0f;
		/// <summary>
		/// Set by StartCountup when the win exceeds 100. Cleared when a paying-out state has no
		/// credits left to count.
		/// </summary>
		protected bool								bShowingWinAnimation				= false;
		/// <summary>
		/// True during the first pass through the 13 frames, while the frames are drawn with rising
		/// alpha. Reset to false when the frame index wraps.
		/// </summary>
		protected bool								bWinAnimFirstLoop					= false;

		/// <summary>
		/// Replaced with a random reelSpinSamples entry on each base-game spin. It is faded out
		/// when every reel has stopped or anticipation begins.
		/// </summary>
		protected PhantomSample						spinMusic							= null;
		/// <summary>
		/// Payout loop started in PlayPayingOutSound and driven each frame by UpdateSlot.
		/// StopCreditCounterLoop stops it, and RenderGameOverlay fades it in after a big-win sound.
		/// </summary>
		protected OBDERELSlotCounterLoop				payoutMusic							= null;

		//Drawing Regions
		protected PhantomRect						paychartDrawRect					= new PhantomRect( 0.1f, 0.11666667f, 0.8f, 0.7111111f );
		/// <summary>
		/// All draw rects are x, y, width, height as fractions of the screen. For each paychart
		/// button, the MORect is the hit and hover area, and the MODrawRect is where the highlight
		/// image is drawn.
		/// </summary>
		protected PhantomRect						paychartButtonPanelDrawRect			= new PhantomRect( 0.3359375f, 0.75416666f, 0.32734376f, 0.06111111f );
		protected PhantomRect						paychartPrevButtonMODrawRect		= new PhantomRect( 0.3453125f, 0.7638889f, 0.0375f, 0.030555556f );
		protected PhantomRect						paychartPrevButtonMORect			= new PhantomRect( 0.3078125f, 0.73333335f, 0.075f, 0.06111111f );
		protected PhantomRect						paychartPrevButtonDisabledDrawRect	= new PhantomRect( 0.3453125f, 0.7638889f, 0.0375f, 0.030555556f );
		protected PhantomRect						paychartReturnButtonMODrawRect		= new PhantomRect( 0.4421875f, 0.7625f, 0.11484375f, 0.033333335f );
		protected PhantomRect						paychartReturnButtonMORect			= new PhantomRect( 0.4421875f, 0.7291666f, 0.11484375f, 0.06666667f );
		protected PhantomRect						paychartReturnButtonDisabledDrawRect= new PhantomRect( 0.4421875f, 0.7625f, 0.11484375f, 0.033333335f );
		protected PhantomRect						paychartNextButtonMODrawRect		= new PhantomRect( 0.61640626f, 0.7638889f, 0.0375f, 0.030555556f );
		protected PhantomRect						paychartNextButtonMORect			= new PhantomRect( 0.61640626f, 0.73333335f, 0.075f, 0.06111111f );
		protected PhantomRect						paychartNextButtonDisabledDrawRect	= new PhantomRect( 0.61640626f, 0.7638889f, 0.0375f, 0.030555556f );
		//--Texture Coords
		protected PhantomRect						paychartButtonPanelUVRect			= new PhantomRect( 0.0f, 0.0078125f, 0.8183594f, 0.34375f );
		/// <summary>
		/// Fractions of the HelpInterface texture. Only the mouse-over UV rects are used to build
		/// paychart button textures in InitPhantomTextures.
		/// </summary>
		protected PhantomRect						paychartPrevButtonMOUVRect			= new PhantomRect( 0.9042969f, 0.0078125f, 0.09375f, 0.171875f );
		protected PhantomRect						paychartPrevButtonDisabledUVRect	= new PhantomRect( 0.9042969f, 0.3828125f, 0.09375f, 0.171875f );
		protected PhantomRect						paychartReturnButtonMOUVRect		= new PhantomRect( 0.00390625f, 0.375f, 0.28710938f, 0.1953125f );
		protected PhantomRect						paychartReturnButtonDisabledUVRect	= new PhantomRect( 0.296875f, 0.375f, 0.28710938f, 0.1953125f );
		protected PhantomRect						paychartNextButtonMOUVRect			= new PhantomRect( 0.9042969f, 0.1953125f, 0.09375f, 0.171875f );
		protected PhantomRect						paychartNextButtonDisabledUVRect	= new PhantomRect( 0.9042969f, 0.5703125f, 0.09375f, 0.171875f );
		/// <summary>
		/// Screen area where the rolling-credit frames are drawn.
		/// </summary>
		protected PhantomRect						winAnimDrawRect						= new PhantomRect( 0.64023435f, 0.7097222f, 0.140625f, 0.14027777f );
		
		//Big Wins
		protected PhantomTexture					bigWinDrawable						= null;
		protected PhantomText						bigWinText							= null;
		/// <summary>
		/// Built from a centre point and size, placing the big-win banner centred horizontally near
		/// the top.
		/// </summary>
		protected PhantomRect						bigWinDrawRect						= PhantomUtil.CreateRectFromCenterCoord( 0.5f, 0.10694444f, 0.4f, 0.17777778f );
		protected Texture2D							bigWinTexture						= null;
		/// <summary>
		/// Set by BigWinHelperMethod and cleared by PreSpinCleanUp and DoShowInsertMoney. While it
		/// is true, RenderGameOverlay draws the banner and coin spray.
		/// </summary>
		protected bool								bShowingBigWin						= false;
		protected PhantomSample						bigWinSound							= null;
		/// <summary>
		/// Time the big-win sound started. Once GetBigWinSoundDuration has passed, payoutMusic
		/// fades back in and bigWinSoundDone stops it from happening twice.
		/// </summary>
		protected float								bigWinTimer							= 0.0f;
		protected bool								bigWinSoundDone						= false;
		/// <summary>
		/// When true, the standard banner and amount are skipped, but coin spray and the music
		/// hand-off still run.
		/// </summary>
		protected bool								bUsesCustomBigWin					= false;

		/// <summary>
		/// While set, UpdateGame reports the free-spin win plus iFreeSpinWinOffset to the
		/// dashboard. SetFreeSpinWinOffset sets the pair and ClearFreeSpinWinOffset resets it.
		/// </summary>
		protected bool								bHasFreeSpinWinOffset				= false;
		protected long								iFreeSpinWinOffset					= 0L;

		protected PhantomSample						maxBetSample						= null;
		//Retail only control.
		protected PhantomParticleSystem				playButtonParticleSystem			= null;
		/// <summary>
		/// Burst over the win rect of the play button, queued by DoPlayRepeatBet and DoMaxBet.
		/// </summary>
		protected PhantomSprite						playButtonParticleSprite			= null;

		protected PhantomSample						mousePressSample					= null;
		protected PhantomSample						mouseReleaseSample					= null;
		protected PhantomSample						mouseOverSample						= null;
		
		/// <summary>
		/// Accessed through the highlighter property so that replacing it keeps its free-spin mode.
		/// </summary>
		private OBDERELPaylineHighlighter 				m_highlighter						= null;
		protected PhantomParticleSystem				pCoinSprayParticleSystem			= null;
		protected PhantomSprite						pCoinSpray							= null;

		//Individual sound properties.
		protected PhantomSample						m_pLineBetSound						= null;
		protected PhantomSample						m_pMenuButtonSound					= null;
		protected PhantomSample						m_pMenuExitButtonSound				= null;
		protected PhantomSample						m_pMenuNextButtonSound				= null;
		protected PhantomSample						m_pMenuPreviousButtonSound			= null;
		protected PhantomSample						m_pBetPerLineSound					= null;
		protected PhantomSample						m_pDenomSound						= null;

		//Free Spin Music Delay stuffs.
		protected float								m_fFreeSpinsMusicFadeInTimer		= 0.0f;
		/// <summary>
		/// Set by PlayPayingOutSound. UpdateMusicFreeSpinsPayingOutState clears it once the fade
		/// delay has passed, so the free-spin music is restored only once per payout.
		/// </summary>
		protected bool								m_bShouldDoFreeSpinMusicFadeIn		= false;

		//Free Spin Win scaling stuffs.
		protected float								m_fCreditCounterStartTime			= 0.0f;
		/// <summary>
		/// Snapshot taken when the payout sound starts: start time, starting meter value and total
		/// win. The paying-out states use them to count the win up at a steady rate over
		/// m_fFreeSpinsMusicFadeInDelay.
		/// </summary>
		protected long								m_iCreditCounterStartValue			= 0L;
		protected long								m_iCreditCounterWinValue			= 0L;
		/// <summary>
		/// 0 shows the max-bet button, 1 the play button and 2 the repeat button. Bet changes set
		/// it to 1 and starting a spin sets it to 2. Any other value leaves those three buttons as
		/// they were.
		/// </summary>
		protected int								m_iMaxRepeatPlayState				= 0;

		protected SlotMachineDenominations[] 		denomValues 	= {	SlotMachineDenominations.PENNY,
																		SlotMachineDenominations.TWO_CENTS,
																		SlotMachineDenominations.PENNY,
																		SlotMachineDenominations.NICKEL,
																		SlotMachineDenominations.DIME,
																		SlotMachineDenominations.PENNY,
																		SlotMachineDenominations.PENNY,
																		SlotMachineDenominations.QUARTER,
																		SlotMachineDenominations.PENNY,
																		SlotMachineDenominations.DOLLAR,
																		SlotMachineDenominations.PENNY,
																		SlotMachineDenominations.FIVE_DOLLARS,
																		SlotMachineDenominations.TEN_DOLLARS,
																		SlotMachineDenominations.TWENTY_FIVE_DOLLARS,
																		SlotMachineDenominations.FIFTY_DOLLARS,
																		SlotMachineDenominations.ONE_HUNDRED_DOLLARS,
								SlotMachineDenominations.PENNY  };

		protected OBDERELFiveReelSlotGame( ) : base( )
		{
		}

		/// <summary>
		/// The setter also passes the new value to the highlighter, so its scatter and payline
		/// drawing switch mode together with the game.
		/// </summary>
		protected override bool IsDoingFreeSpins
		{
			get
			{
				return base.IsDoingFreeSpins;
			}
			set
			{
				base.IsDoingFreeSpins = value;
				if ( highlighter != null )
				{
					highlighter.FreeSpinsMode = value;
				}
			}
		}

		protected OBDERELPaylineHighlighter highlighter
		{
			get
			{
				return m_highlighter;
			}
			// Copies the outgoing highlighter's free-spin mode into the incoming one. Assigning
			// null just drops the old one, and the first assignment, when the field is null,
			// copies nothing.
			set
			{
				//Because the scatter highlight may be rendered each frame prior to drawing the payline,
				// we need to have the new highlighter inherit the stored state so that we don't get a jumpy frame.
				if ( value != null && m_highlighter != null )
				{
					value.FreeSpinsMode = m_highlighter.FreeSpinsMode;
				}
				m_highlighter = value;
			}
		}

		public override void Awake(){

			base.Awake ();
			// UpdatePaylineLayer moves to the next winning line once this many milliseconds have
			// passed since the last change.
			m_fPaylineCycleRate = 2000.0f;

		}

		/// <summary>
		/// Returns the bundle stored by InitAssetBundles, so it is null until that has run.
		/// </summary>
		public PhantomAssetBundle GetAssetBundle(){
			return bundle;
		}

		private PhantomAssetBundle bundle;

		public override void Start ()
		{
			base.Start ();
			// Starts the rolling-credit frame timer from now, so the first frame is not skipped
			// over because of a stale zero timestamp.
			lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();

			bHasFreeSpinWinOffset = false;
			iFreeSpinWinOffset = 0;

		}

		/// <summary>
		/// Puts every static configuration flag back to its default after base disposal, so
		/// settings from this game do not carry into the next game that uses this class.
		/// </summary>
		protected override void Dispose()
		{
			base.Dispose();

			drawSlotInPaycharts = true;
			useHelpScreenSubRegion = false;
			helpScreenSubRegion = new PhantomRect( 0.0f, 0.0f, 1.0f, 1.0f );
			denomFixedAtOneCent = false;
			CONFIG_bUseHelpscreenButtonMouseOverHighlights = false;
			CONFIG_drawingRetailMessageText = true; //Show Message Text
			CONFIG_ShowRetailDashboardText = true;

			CONFIG_ShowRetailDashboardButtons = true;//Display buttons below reel table.
			CONFIG_ShowRetailWinAnimation = true; //Display rolling credits.
			CONFIG_ShowBigWinText = true;
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			InitCoords();

			// Matches the nine entries of reelSpinSamples. SetAllReelsToSpin uses it as the
			// exclusive upper bound of the random pick.
			m_iNumberOfReelSpinSamples = 9;
		}
		public override void InitCoords()
		{
			// Base coordinates are set up first, then the cash/credits toggle rect for the current
			// m_eSlotType.
			base.InitCoords();

			//OBDEREL Coordinates.
			SlotUtilityFunctions.GetWinAreaCashCreditsToggleRect( out winAreaCashCreditsToggleRect,
																  m_eSlotType );
		}
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			//First part is AssetBundle dependent.
			bundle = pLoadedBundles[ "OBDERELFiveReelSlotGame.unity3d" ];
			base.InitAssetBundles( pLoadedBundles, stageWidth, stageHeight );

			//Index 1	Sounds.
			anticipationSound				= new PhantomSample();
			bigWinSound						= new PhantomSample();
			fiveOfAKindSample				= new PhantomSample();
			m_pDenomSound					= new PhantomSample();
			m_pMenuButtonSound				= new PhantomSample();
			m_pMenuExitButtonSound			= new PhantomSample();
			m_pMenuNextButtonSound			= new PhantomSample();
			m_pMenuPreviousButtonSound		= new PhantomSample();

			maxBetSample					= new PhantomSample();
			mouseOverSample					= new PhantomSample();
			mousePressSample				= new PhantomSample();
			mouseReleaseSample				= new PhantomSample();
			spinMusic						= new PhantomSample();
			payoutMusic						= new OBDERELSlotCounterLoop();

			anticipationSound.LoadSound( bundle, "anticipation" );
			bigWinSound.LoadSound( bundle, "BigWin2" );
			fiveOfAKindSample.LoadSound( bundle, "SymbolTransition" );
			m_pDenomSound.LoadSound( bundle, "denom" );
			m_pMenuButtonSound.LoadSound( bundle, "help" );
			m_pMenuExitButtonSound.LoadSound( bundle, "helpexit" );
			m_pMenuNextButtonSound.LoadSound( bundle, "helpforward" );
			m_pMenuPreviousButtonSound.LoadSound( bundle, "helpback" );
			maxBetSample.LoadSound( bundle, "maxbet" );
			mouseOverSample.LoadSound( bundle, "MouseOver" );
			mousePressSample.LoadSound( bundle, "MousePress" );
			mouseReleaseSample.LoadSound( bundle, "MouseRelease" );

			// Two-digit names for the first nine lines: index 0 loads "line01" and index 8 loads
			// "line09". The next loop goes from index 9 ("line10") to index 29 ("line30").
			for( int i = 0; i < 9; i++ )
			{
				lineSamples[ i ] = new PhantomSample();
				lineSamples[ i ].LoadSound( bundle, "line0" + ( i + 1 ).ToString() );
			}

			for( int i = 9; i < 30; i++ )
			{
				lineSamples[ i ] = new PhantomSample();
				lineSamples[ i ].LoadSound( bundle, "line" + ( i + 1 ).ToString() );
			}

			for( int i = 0; i < 9; i++ )
			{
				reelSpinSamples[ i ] = new PhantomSample();
				// Loads "reelspin1" to "reelspin9" into indexes 0 to 8, with an extra argument of
				// 1 that the other loads do not pass.
				reelSpinSamples[ i ].LoadSound( bundle, "reelspin" + ( i + 1 ).ToString(), 1 );
			}

			// Loads "bang1" to "bang19". Stingers are loaded only for i of 3 and above ("stinger4"
			// to "stinger19"), so entries 0 to 2 are created without a sound.
			for( int i = 0; i < 19; i++ )
			{
				bangSamples[ i ] = new PhantomSample();
				bangSamples[ i ].LoadSound( bundle, "bang" + ( i + 1 ).ToString() );

				stingerSamples[ i ] = new PhantomSample();
				if ( i > 2 )
				{
					stingerSamples[ i ].LoadSound( bundle, "stinger" + ( i + 1 ).ToString() );
				}
			}

			// Loads "linemech1" to "linemech5" into indexes 0 to 4.
			for( int i = 0; i < 5; i++ )
			{
				linemechSamples[ i ] = new PhantomSample();
				linemechSamples[ i ].LoadSound( bundle, "linemech" + ( i + 1 ).ToString() );
			}

			//Index 2 Particle Systems.
			pCoinSprayParticleSystem		= new PhantomParticleSystem( bundle.GetParticleSystemDef( "CoinSpray" ) );
			playButtonParticleSystem		= new PhantomParticleSystem( bundle.GetParticleSystemDef( "PlayButton" ) );

			//Textures.
			obderelAtlasTexture					= bundle.GetTexture( "OBDERELBaseAtlas" );
			anticipationTexture				= bundle.GetTexture( "ReelAnticipation" ); 
			bigWinTexture					= bundle.GetTexture( "BigWin" );
			fiveOfAKindTexture				= bundle.GetTexture( "FiveOfaKind" );
			largeOneCentTexture				= bundle.GetTexture( "GI_Base_Denoms_Large" );
			paychartButtonPanelTexture		= bundle.GetTexture( "HelpInterface" );
			payInfoFontTexture				= bundle.GetTexture( "PayInfoFont" );
			obderelInnerPayboxTexture			= bundle.GetTexture( "OBDERELOverlayInner" );
			obderelMessageCenterFontTexture		= bundle.GetTexture( "Message_Font_White" );
			obderelMessageStrokeFontTexture		= bundle.GetTexture( "Message_Font_Stroke" );
			obderelOuterPayboxTexture			= bundle.GetTexture( "OBDERELOverlayOuter" );
			obderelPaylineAnimation1Texture		= bundle.GetTexture( "PayboxAnim.000" );
			obderelPaylineAnimation2Texture		= bundle.GetTexture( "PayboxAnim.001" );
			obderelPaylineSurroundTexture		= bundle.GetTexture( "OBDERELPaylineSurround" );
			obderelPaylineTexture				= bundle.GetTexture( "PaylineColors" );

			//Big Win
			fontWinMeterFontS				= bundle.GetTexture( "Canvas_WinMeterSmall" );
			fontWinMeterFontM				= bundle.GetTexture( "Canvas_WinMeterMedium" );
			fontWinMeterFontL				= bundle.GetTexture( "WinMeterLarge_New" );

			// Loaded by type and folder path rather than through GetTexture like the others. It
			// backs obderelDashboardCreditsFont.
			texture2dCanvas_CreditsBetFont	= (Texture2D)bundle.Load("Canvas_CreditsBetFont", typeof(Texture2D), "BundleAssets/Fonts/");
		}

		/// <summary>
		/// Wraps the textures from InitAssetBundles. The paychart panel and buttons share one
		/// texture and differ only in their UV rects, sized by the matching draw rects.
		/// </summary>
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();

			//Initialize PhantomTextures from Textures.
			bigWinDrawable					= new PhantomTexture( bigWinTexture );
			largeOneCent					= new PhantomTexture( largeOneCentTexture, 0.1f, 0.17777778f );
			paychartPanel					= new PhantomTexture( paychartButtonPanelTexture, paychartButtonPanelDrawRect.w, paychartButtonPanelDrawRect.h, paychartButtonPanelUVRect );
			paychartPrevButton				= new PhantomTexture( paychartButtonPanelTexture, paychartPrevButtonMODrawRect.w, paychartPrevButtonMODrawRect.h, paychartPrevButtonMOUVRect );
			paychartReturnButton			= new PhantomTexture( paychartButtonPanelTexture, paychartReturnButtonMODrawRect.w, paychartReturnButtonMODrawRect.h, paychartReturnButtonMOUVRect );
			paychartNextButton				= new PhantomTexture( paychartButtonPanelTexture, paychartNextButtonMODrawRect.w, paychartNextButtonMODrawRect.h, paychartNextButtonMOUVRect );

			// The 13 frames come from three atlas rows: three frames on the first row and five on
			// each of the next two. All are the same UV size, and the zero sizes leave draw size
			// to the rect given at draw time.
			winAnims						= new PhantomTexture[ 13 ];
			winAnims[ 0 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.46435547f, 0.69628906f, 0.17578125f, 0.09863281f ) );
			winAnims[ 1 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.6411133f,	 0.69628906f, 0.17578125f, 0.09863281f ) );
			winAnims[ 2 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.8178711f,	 0.69628906f, 0.17578125f, 0.09863281f ) );
			winAnims[ 3 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.110839844f,0.796875f,   0.17578125f, 0.09863281f ) );
			winAnims[ 4 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.28759766f, 0.796875f,   0.17578125f, 0.09863281f ) );
			winAnims[ 5 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.46435547f, 0.796875f,   0.17578125f, 0.09863281f ) );
			winAnims[ 6 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.6411133f,  0.796875f,   0.17578125f, 0.09863281f ) );
			winAnims[ 7 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.8178711f,  0.796875f,   0.17578125f, 0.09863281f ) );
			winAnims[ 8 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.110839844f,0.89746094f,   0.17578125f, 0.09863281f ) );
			winAnims[ 9 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.28759766f, 0.89746094f,   0.17578125f, 0.09863281f ) );
			winAnims[ 10 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.46435547f, 0.89746094f,   0.17578125f, 0.09863281f ) );
			winAnims[ 11 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.6411133f,  0.89746094f,   0.17578125f, 0.09863281f ) );		
			winAnims[ 12 ]					= new PhantomTexture( obderelAtlasTexture, 0.0f, 0.0f, new PhantomRect( 0.8178711f,  0.89746094f,   0.17578125f, 0.09863281f ) );
			
			// Inner and outer paybox overlays share one size. They and the payline textures are
			// handed to OBDERELPaylineRenderer in InitAllOtherAssets.
			obderelInnerPaybox					= new PhantomTexture( obderelInnerPayboxTexture, 0.1140625f, 0.18611111f );
			obderelOuterPaybox					= new PhantomTexture( obderelOuterPayboxTexture, 0.1140625f, 0.18611111f );
			obderelPayline						= new PhantomTexture( obderelPaylineTexture );
			obderelPaylineSurround				= new PhantomTexture( obderelPaylineSurroundTexture, 0.0140625f, 0.025f );
		}

		public override void InitPhantomTileMaps()
		{
			base.InitPhantomTileMaps();

			// Anticipation cells are 202 by 341 pixels on a 5 by 3 grid. The five-of-a-kind sheet
			// is a 2 by 14 grid, giving the 28 cells that StartFiveOfAKindAnim plays as frames 0
			// to 27.
			anticipationTileMap				= PhantomTileMap.CreateUniformMap( anticipationTexture, 0.1578125f, 0.625f, 202.0f, 341.0f, 5, 3, 0, 1024.0f, 1024.0f );
			fiveOfAKindTileMap				= PhantomTileMap.CreateUniformMap( fiveOfAKindTexture, 0.3625f, 0.11388889f, 464.0f, 64.0f, 2, 14, 0, 1024.0f, 1024.0f );
			// The payline animation takes 8 by 8 cells of 128 pixels from the first sheet. It then
			// appends 8 by 4 more cells from the second sheet, which is 1024 by 512.
			obderelPaylineAnimationTileMap		= PhantomTileMap.CreateUniformMap( obderelPaylineAnimation1Texture, 0.14921875f, 0.24583334f, 128.0f, 128.0f, 8, 8, 0, 1024.0f, 1024.0f );
			PhantomTileMap.AddToUniformMap( obderelPaylineAnimationTileMap, obderelPaylineAnimation2Texture, 128.0f, 128.0f, 8, 4, 0.0f, 1024.0f, 512.0f );

		}
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();

			// Built over anticipationTileMap. DoReelAnticipation starts it, and
			// HandleReelLandedEvent and KillReelAnticipation stop it.
			anticipationAnimatingTileMap	= new AnimatingTileMap( (PhantomTileMap)null, anticipationTileMap, -1, 0, 13, 24.0f, true, 0.0f, 0, 0 );

		}
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();

			//--OBDEREL Credits Per Line font - this is basically an int font.
			obderelCreditsPerLineFont			= new PhantomFont( obderelAtlasTexture, 1024.0f, 1024.0f );
			obderelCreditsPerLineFont.AddCharacter( '0', new PhantomRect( 0.0009765625f, 0.27441406f, 0.022460938f, 0.016601562f ) );
			obderelCreditsPerLineFont.AddCharacter( '1', new PhantomRect( 0.025390625f,  0.27441406f, 0.0146484375f, 0.016601562f ) );
			obderelCreditsPerLineFont.AddCharacter( '2', new PhantomRect( 0.049804688f,  0.27441406f, 0.022460938f, 0.016601562f ) );
			obderelCreditsPerLineFont.AddCharacter( '3', new PhantomRect( 0.07421875f,   0.27441406f, 0.021484375f, 0.016601562f ) );
			obderelCreditsPerLineFont.AddCharacter( '4', new PhantomRect( 0.09863281f,   0.27441406f, 0.022460938f, 0.016601562f ) );
			obderelCreditsPerLineFont.AddCharacter( '5', new PhantomRect( 0.123046875f,  0.27441406f, 0.021484375f, 0.016601562f ) );
			obderelCreditsPerLineFont.AddCharacter( '6', new PhantomRect( 0.14746094f,   0.27441406f, 0.0234375f,   0.016601562f ) );
			obderelCreditsPerLineFont.AddCharacter( '7', new PhantomRect( 0.171875f,     0.27441406f, 0.020507812f, 0.016601562f ) );
			obderelCreditsPerLineFont.AddCharacter( '8', new PhantomRect( 0.19628906f,   0.27441406f, 0.022460938f, 0.016601562f ) );
			obderelCreditsPerLineFont.AddCharacter( '9', new PhantomRect( 0.22070312f,   0.27441406f, 0.022460938f, 0.016601562f ) );

			//--OBDEREL Lines Played font - this is basically an int font.
			obderelLinesPlayedFont				= new PhantomFont( obderelAtlasTexture, 1024.0f, 1024.0f );
			obderelLinesPlayedFont.AddCharacter( '0', new PhantomRect( 0.0009765625f, 0.2529297f, 0.0234375f, 0.01953125f ) );
			obderelLinesPlayedFont.AddCharacter( '1', new PhantomRect( 0.026367188f,  0.2529297f, 0.015625f, 0.01953125f ) );
			obderelLinesPlayedFont.AddCharacter( '2', new PhantomRect( 0.051757812f,  0.2529297f, 0.024414062f, 0.01953125f ) );
			obderelLinesPlayedFont.AddCharacter( '3', new PhantomRect( 0.07714844f,   0.2529297f, 0.022460938f, 0.01953125f ) );
			obderelLinesPlayedFont.AddCharacter( '4', new PhantomRect( 0.10253906f,   0.2529297f, 0.0234375f,	 0.01953125f ) );
			obderelLinesPlayedFont.AddCharacter( '5', new PhantomRect( 0.12792969f,   0.2529297f, 0.0234375f,   0.01953125f ) );
			obderelLinesPlayedFont.AddCharacter( '6', new PhantomRect( 0.15332031f,   0.2529297f, 0.0234375f,   0.01953125f ) );
			obderelLinesPlayedFont.AddCharacter( '7', new PhantomRect( 0.17871094f,   0.2529297f, 0.022460938f, 0.01953125f ) );
			obderelLinesPlayedFont.AddCharacter( '8', new PhantomRect( 0.20410156f,   0.2529297f, 0.022460938f, 0.01953125f ) );
			obderelLinesPlayedFont.AddCharacter( '9', new PhantomRect( 0.22949219f,   0.2529297f, 0.0234375f,   0.01953125f ) );

			// The three win-meter fonts each define a fixed cell grid and give every character an
			// integer that is smaller for '.', ',' and '$' than for digits. All three are scaled
			// for a 1280 by 720 screen.
			winMeterLargeFont				= new PhantomFont( fontWinMeterFontL, 54, 128, 15, 1024.0f, 128.0f );

			winMeterLargeFont.SetPixelPerScreenDimensions( 1280.0f, 720.0f );
			winMeterLargeFont.AddCharacter( '$', 	37 );
			winMeterLargeFont.AddCharacter( '.', 	25 );
			winMeterLargeFont.AddCharacter( '0', 	51 );
			winMeterLargeFont.AddCharacter( '1', 	51 );
			winMeterLargeFont.AddCharacter( '2', 	51 );
			winMeterLargeFont.AddCharacter( '3', 	51 );
			winMeterLargeFont.AddCharacter( '4', 	51 );
			winMeterLargeFont.AddCharacter( '5', 	51 );
			winMeterLargeFont.AddCharacter( '6', 	51 );
			winMeterLargeFont.AddCharacter( '7', 	51 );
			winMeterLargeFont.AddCharacter( '8', 	51 );
			winMeterLargeFont.AddCharacter( '9', 	51 );
			winMeterLargeFont.AddCharacter( '+', 	51 );
			winMeterLargeFont.AddCharacter( 'x', 	51 );
			winMeterLargeFont.AddCharacter( ',', 	26 );

			winMeterMediumFont				= new PhantomFont( fontWinMeterFontM, 42, 78, 15, 1024.0f, 128.0f );
			winMeterMediumFont.SetPixelPerScreenDimensions( 1280.0f, 720.0f );
			winMeterMediumFont.AddCharacter( '$', 	29 );
			winMeterMediumFont.AddCharacter( '.', 	22 );
			winMeterMediumFont.AddCharacter( '0', 	41 );
			winMeterMediumFont.AddCharacter( '1', 	41 );
			winMeterMediumFont.AddCharacter( '2', 	41 );
			winMeterMediumFont.AddCharacter( '3', 	41 );
			winMeterMediumFont.AddCharacter( '4', 	41 );
			winMeterMediumFont.AddCharacter( '5', 	41 );
			winMeterMediumFont.AddCharacter( '6', 	41 );
			winMeterMediumFont.AddCharacter( '7', 	41 );
			winMeterMediumFont.AddCharacter( '8', 	41 );
			winMeterMediumFont.AddCharacter( '9', 	41 );
			winMeterMediumFont.AddCharacter( '+', 	41 );
			winMeterMediumFont.AddCharacter( 'x', 	41 );
			winMeterMediumFont.AddCharacter( ',', 	23 );

			winMeterSmallFont				= new PhantomFont( fontWinMeterFontS, 30, 78, 15, 512.0f, 128.0f );
			winMeterSmallFont.SetPixelPerScreenDimensions( 1280.0f, 720.0f );
			winMeterSmallFont.AddCharacter( '$', 	21 );
			winMeterSmallFont.AddCharacter( '.', 	14 );
			winMeterSmallFont.AddCharacter( '0', 	28 );
			winMeterSmallFont.AddCharacter( '1', 	28 );
			winMeterSmallFont.AddCharacter( '2', 	28 );
			winMeterSmallFont.AddCharacter( '3', 	28 );
			winMeterSmallFont.AddCharacter( '4', 	28 );
			winMeterSmallFont.AddCharacter( '5', 	28 );
			winMeterSmallFont.AddCharacter( '6', 	28 );
			winMeterSmallFont.AddCharacter( '7', 	28 );
			winMeterSmallFont.AddCharacter( '8', 	28 );
			winMeterSmallFont.AddCharacter( '9', 	28 );
			winMeterSmallFont.AddCharacter( '+', 	28 );
			winMeterSmallFont.AddCharacter( 'x', 	28 );
			winMeterSmallFont.AddCharacter( ',', 	16 );

			// Glyphs lie side by side across a 256 by 32 strip, each rect covering the full
			// height.
			payInfoFont						= new PhantomFont( payInfoFontTexture, 256.0f, 32.0f );
			payInfoFont.AddCharacter( '0', new PhantomRect( 0,			0.0f, 0.0703125f, 1.0f ) );
			payInfoFont.AddCharacter( '1', new PhantomRect( 0.0703125f,	0.0f, 0.046875f, 1.0f ) );
			payInfoFont.AddCharacter( '2', new PhantomRect( 0.140625f,	0.0f, 0.06640625f, 1.0f ) );
			payInfoFont.AddCharacter( '3', new PhantomRect( 0.2109375f,	0.0f, 0.06640625f, 1.0f ) );
			payInfoFont.AddCharacter( '4', new PhantomRect( 0.28125f,	0.0f, 0.06640625f, 1.0f ) );
			payInfoFont.AddCharacter( '5', new PhantomRect( 0.3515625f,	0.0f, 0.06640625f, 1.0f ) );
			payInfoFont.AddCharacter( '6', new PhantomRect( 0.421875f,	0.0f, 0.0625f, 1.0f ) );
			payInfoFont.AddCharacter( '7', new PhantomRect( 0.4921875f,	0.0f, 0.06640625f, 1.0f ) );
			payInfoFont.AddCharacter( '8', new PhantomRect( 0.5625f,	0.0f, 0.06640625f, 1.0f ) );
			payInfoFont.AddCharacter( '9', new PhantomRect( 0.6328125f,	0.0f, 0.06640625f, 1.0f ) );
			payInfoFont.AddCharacter( ',', new PhantomRect( 0.703125f,	0.0f, 0.02734375f, 1.0f ) );
			payInfoFont.AddCharacter( '.', new PhantomRect( 0.7734375f,	0.0f, 0.0234375f,  1.0f ) );
			payInfoFont.AddCharacter( '$', new PhantomRect( 0.84375f,	0.0f, 0.0390625f,  1.0f ) );

			// Stroke and centre message fonts use the same glyph layout over printable character
			// codes and space, in three texture rows starting at 0, one third and two thirds. Any
			// character without a glyph cannot be drawn by SetMessageText.
			obderelMessageStrokeFont			= new PhantomFont( obderelMessageStrokeFontTexture, 1024.0f, 96.0f );
			obderelMessageStrokeFont.SetPixelPerScreenDimensions( 1280.0f, 720.0f );
			obderelMessageStrokeFont.SetOverlap( 12, 0 );
			obderelMessageStrokeFont.AddCharacter( (char) ( 33 ), new PhantomRect( 0.0f,		0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 34 ), new PhantomRect( 0.0264f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 35 ), new PhantomRect( 0.0518f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 36 ), new PhantomRect( 0.0752f, 	0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 37 ), new PhantomRect( 0.1016f, 	0.0f,		0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 38 ), new PhantomRect( 0.1299f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 39 ), new PhantomRect( 0.1572f, 	0.0f,		0.0166f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 40 ), new PhantomRect( 0.1738f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 41 ), new PhantomRect( 0.1973f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 42 ), new PhantomRect( 0.2207f, 	0.0f,		0.0205f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 43 ), new PhantomRect( 0.2412f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 44 ), new PhantomRect( 0.2646f, 	0.0f,		0.0205f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 45 ), new PhantomRect( 0.2852f, 	0.0f,		0.0195f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 46 ), new PhantomRect( 0.3047f, 	0.0f,		0.0186f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 47 ), new PhantomRect( 0.3232f, 	0.0f,		0.0205f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 48 ), new PhantomRect( 0.3438f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 49 ), new PhantomRect( 0.3691f, 	0.0f,		0.0225f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 50 ), new PhantomRect( 0.3916f, 	0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 51 ), new PhantomRect( 0.418f, 		0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 52 ), new PhantomRect( 0.4443f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 53 ), new PhantomRect( 0.4717f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 54 ), new PhantomRect( 0.499f, 		0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 55 ), new PhantomRect( 0.5254f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 56 ), new PhantomRect( 0.5527f, 	0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 57 ), new PhantomRect( 0.5791f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 58 ), new PhantomRect( 0.6045f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 59 ), new PhantomRect( 0.6279f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 60 ), new PhantomRect( 0.6514f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 61 ), new PhantomRect( 0.6768f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 62 ), new PhantomRect( 0.7021f, 	0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 63 ), new PhantomRect( 0.7285f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 64 ), new PhantomRect( 0.7539f, 	0.0f,		0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 65 ), new PhantomRect( 0.7822f, 	0.0f,		0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 66 ), new PhantomRect( 0.8105f, 	0.0f,		0.0293f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 67 ), new PhantomRect( 0.8398f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 68 ), new PhantomRect( 0.8672f, 	0.0f,		0.0293f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 69 ), new PhantomRect( 0.8965f, 	0.0f,		0.0293f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 70 ), new PhantomRect( 0.9258f, 	0.0f,		0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 71 ), new PhantomRect( 0.9541f, 	0.0f,		0.0264f,	0.28126666f ) );
			
			obderelMessageStrokeFont.AddCharacter( (char) ( 72 ), new PhantomRect( 0.0f, 		0.33333334f,0.0303f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 73 ), new PhantomRect( 0.0303f, 	0.33333334f,0.0234f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 74 ), new PhantomRect( 0.0537f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 75 ), new PhantomRect( 0.0811f, 	0.33333334f,0.0303f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 76 ), new PhantomRect( 0.1113f, 	0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 77 ), new PhantomRect( 0.1367f, 	0.33333334f,0.0332f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 78 ), new PhantomRect( 0.1699f, 	0.33333334f,0.0313f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 79 ), new PhantomRect( 0.2012f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 80 ), new PhantomRect( 0.2295f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 81 ), new PhantomRect( 0.2578f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 82 ), new PhantomRect( 0.2861f, 	0.33333334f,0.0303f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 83 ), new PhantomRect( 0.3164f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 84 ), new PhantomRect( 0.3438f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 85 ), new PhantomRect( 0.3711f, 	0.33333334f,0.0303f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 86 ), new PhantomRect( 0.4014f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 87 ), new PhantomRect( 0.4297f, 	0.33333334f,0.0332f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 88 ), new PhantomRect( 0.4629f, 	0.33333334f,0.0332f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 89 ), new PhantomRect( 0.4961f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 90 ), new PhantomRect( 0.5244f, 	0.33333334f,0.0293f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 91 ), new PhantomRect( 0.5537f, 	0.33333334f,0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 92 ), new PhantomRect( 0.5801f, 	0.33333334f,0.0166f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 93 ), new PhantomRect( 0.5967f, 	0.33333334f,0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 94 ), new PhantomRect( 0.623f, 		0.33333334f,0.0234f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 43 ), new PhantomRect( 0.6465f, 	0.33333334f,0.0234f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 96 ), new PhantomRect( 0.6699f, 	0.33333334f,0.0166f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 97 ), new PhantomRect( 0.6865f, 	0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 98 ), new PhantomRect( 0.7119f, 	0.33333334f,0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) ( 99 ), new PhantomRect( 0.7383f, 	0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (100 ), new PhantomRect( 0.7637f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (101 ), new PhantomRect( 0.792f, 		0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (102 ), new PhantomRect( 0.8174f, 	0.33333334f,0.0244f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (103 ), new PhantomRect( 0.8418f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (104 ), new PhantomRect( 0.8691f, 	0.33333334f,0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (105 ), new PhantomRect( 0.8955f, 	0.33333334f,0.0215f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (106 ), new PhantomRect( 0.917f, 		0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (107 ), new PhantomRect( 0.9424f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (108 ), new PhantomRect( 0.9697f, 	0.33333334f,0.0215f,	0.28126666f ) );
			
			obderelMessageStrokeFont.AddCharacter( (char) (109 ), new PhantomRect( 0.0f, 		0.6666667f,	0.0322f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (110 ), new PhantomRect( 0.0322f, 	0.6666667f,	0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (111 ), new PhantomRect( 0.0586f, 	0.6666667f,	0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (112 ), new PhantomRect( 0.084f, 		0.6666667f,	0.0273f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (113 ), new PhantomRect( 0.1113f, 	0.6666667f,	0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (114 ), new PhantomRect( 0.1377f, 	0.6666667f,	0.0244f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (115 ), new PhantomRect( 0.1621f, 	0.6666667f,	0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (116 ), new PhantomRect( 0.1875f, 	0.6666667f,	0.0215f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (117 ), new PhantomRect( 0.209f, 		0.6666667f,	0.0264f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (118 ), new PhantomRect( 0.2354f, 	0.6666667f,	0.0244f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (119 ), new PhantomRect( 0.2598f, 	0.6666667f,	0.0303f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (120 ), new PhantomRect( 0.29f, 		0.6666667f,	0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (121 ), new PhantomRect( 0.3184f, 	0.6666667f,	0.0283f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (122 ), new PhantomRect( 0.3467f, 	0.6666667f,	0.0254f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (123 ), new PhantomRect( 0.3721f, 	0.6666667f,	0.0225f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (124 ), new PhantomRect( 0.3945f, 	0.6666667f,	0.0186f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (125 ), new PhantomRect( 0.4131f, 	0.6666667f,	0.0225f,	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (126 ), new PhantomRect( 0.4355f, 	0.6666667f,	0.5635f, 	0.28126666f ) );
			obderelMessageStrokeFont.AddCharacter( (char) (32 ),  new PhantomRect( 0.555f, 		0.6666667f,	0.0203f,	0.28126666f ) );
			// Built with the same overlap, screen scale and glyph rects as the stroke font, so the
			// two line up when drawn at one anchor.
			obderelMessageCenterFont			= new PhantomFont( obderelMessageCenterFontTexture, 1024.0f, 96.0f );
			
			obderelMessageCenterFont.SetPixelPerScreenDimensions( 1280.0f, 720.0f );
			obderelMessageCenterFont.SetOverlap( 12, 0 );
			obderelMessageCenterFont.AddCharacter( (char) ( 33 ), new PhantomRect( 0.0f,		0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 34 ), new PhantomRect( 0.0264f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 35 ), new PhantomRect( 0.0518f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 36 ), new PhantomRect( 0.0752f, 	0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 37 ), new PhantomRect( 0.1016f, 	0.0f,		0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 38 ), new PhantomRect( 0.1299f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 39 ), new PhantomRect( 0.1572f, 	0.0f,		0.0166f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 40 ), new PhantomRect( 0.1738f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 41 ), new PhantomRect( 0.1973f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 42 ), new PhantomRect( 0.2207f, 	0.0f,		0.0205f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 43 ), new PhantomRect( 0.2412f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 44 ), new PhantomRect( 0.2646f, 	0.0f,		0.0205f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 45 ), new PhantomRect( 0.2852f, 	0.0f,		0.0195f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 46 ), new PhantomRect( 0.3047f, 	0.0f,		0.0186f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 47 ), new PhantomRect( 0.3232f, 	0.0f,		0.0205f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 48 ), new PhantomRect( 0.3438f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 49 ), new PhantomRect( 0.3691f, 	0.0f,		0.0225f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 50 ), new PhantomRect( 0.3916f, 	0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 51 ), new PhantomRect( 0.418f, 		0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 52 ), new PhantomRect( 0.4443f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 53 ), new PhantomRect( 0.4717f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 54 ), new PhantomRect( 0.499f, 		0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 55 ), new PhantomRect( 0.5254f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 56 ), new PhantomRect( 0.5527f, 	0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 57 ), new PhantomRect( 0.5791f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 58 ), new PhantomRect( 0.6045f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 59 ), new PhantomRect( 0.6279f, 	0.0f,		0.0234f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 60 ), new PhantomRect( 0.6514f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 61 ), new PhantomRect( 0.6768f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 62 ), new PhantomRect( 0.7021f, 	0.0f,		0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 63 ), new PhantomRect( 0.7285f, 	0.0f,		0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 64 ), new PhantomRect( 0.7539f, 	0.0f,		0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 65 ), new PhantomRect( 0.7822f, 	0.0f,		0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 66 ), new PhantomRect( 0.8105f, 	0.0f,		0.0293f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 67 ), new PhantomRect( 0.8398f, 	0.0f,		0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 68 ), new PhantomRect( 0.8672f, 	0.0f,		0.0293f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 69 ), new PhantomRect( 0.8965f, 	0.0f,		0.0293f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 70 ), new PhantomRect( 0.9258f, 	0.0f,		0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 71 ), new PhantomRect( 0.9541f, 	0.0f,		0.0264f,	0.28126666f ) );
			
			obderelMessageCenterFont.AddCharacter( (char) ( 72 ), new PhantomRect( 0.0f, 		0.33333334f,0.0303f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 73 ), new PhantomRect( 0.0303f, 	0.33333334f,0.0234f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 74 ), new PhantomRect( 0.0537f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 75 ), new PhantomRect( 0.0811f, 	0.33333334f,0.0303f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 76 ), new PhantomRect( 0.1113f, 	0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 77 ), new PhantomRect( 0.1367f, 	0.33333334f,0.0332f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 78 ), new PhantomRect( 0.1699f, 	0.33333334f,0.0313f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 79 ), new PhantomRect( 0.2012f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 80 ), new PhantomRect( 0.2295f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 81 ), new PhantomRect( 0.2578f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 82 ), new PhantomRect( 0.2861f, 	0.33333334f,0.0303f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 83 ), new PhantomRect( 0.3164f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 84 ), new PhantomRect( 0.3438f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 85 ), new PhantomRect( 0.3711f, 	0.33333334f,0.0303f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 86 ), new PhantomRect( 0.4014f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 87 ), new PhantomRect( 0.4297f, 	0.33333334f,0.0332f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 88 ), new PhantomRect( 0.4629f, 	0.33333334f,0.0332f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 89 ), new PhantomRect( 0.4961f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 90 ), new PhantomRect( 0.5244f, 	0.33333334f,0.0293f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 91 ), new PhantomRect( 0.5537f, 	0.33333334f,0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 92 ), new PhantomRect( 0.5801f, 	0.33333334f,0.0166f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 93 ), new PhantomRect( 0.5967f, 	0.33333334f,0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 94 ), new PhantomRect( 0.623f, 		0.33333334f,0.0234f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 43 ), new PhantomRect( 0.6465f, 	0.33333334f,0.0234f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 96 ), new PhantomRect( 0.6699f, 	0.33333334f,0.0166f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 97 ), new PhantomRect( 0.6865f, 	0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 98 ), new PhantomRect( 0.7119f, 	0.33333334f,0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) ( 99 ), new PhantomRect( 0.7383f, 	0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (100 ), new PhantomRect( 0.7637f, 	0.33333334f,0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (101 ), new PhantomRect( 0.792f, 		0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (102 ), new PhantomRect( 0.8174f, 	0.33333334f,0.0244f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (103 ), new PhantomRect( 0.8418f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (104 ), new PhantomRect( 0.8691f, 	0.33333334f,0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (105 ), new PhantomRect( 0.8955f, 	0.33333334f,0.0215f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (106 ), new PhantomRect( 0.917f, 		0.33333334f,0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (107 ), new PhantomRect( 0.9424f, 	0.33333334f,0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (108 ), new PhantomRect( 0.9697f, 	0.33333334f,0.0215f,	0.28126666f ) );
			
			obderelMessageCenterFont.AddCharacter( (char) (109 ), new PhantomRect( 0.0f, 		0.6666667f,	0.0322f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (110 ), new PhantomRect( 0.0322f, 	0.6666667f,	0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (111 ), new PhantomRect( 0.0586f, 	0.6666667f,	0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (112 ), new PhantomRect( 0.084f, 		0.6666667f,	0.0273f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (113 ), new PhantomRect( 0.1113f, 	0.6666667f,	0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (114 ), new PhantomRect( 0.1377f, 	0.6666667f,	0.0244f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (115 ), new PhantomRect( 0.1621f, 	0.6666667f,	0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (116 ), new PhantomRect( 0.1875f, 	0.6666667f,	0.0215f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (117 ), new PhantomRect( 0.209f, 		0.6666667f,	0.0264f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (118 ), new PhantomRect( 0.2354f, 	0.6666667f,	0.0244f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (119 ), new PhantomRect( 0.2598f, 	0.6666667f,	0.0303f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (120 ), new PhantomRect( 0.29f, 		0.6666667f,	0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (121 ), new PhantomRect( 0.3184f, 	0.6666667f,	0.0283f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (122 ), new PhantomRect( 0.3467f, 	0.6666667f,	0.0254f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (123 ), new PhantomRect( 0.3721f, 	0.6666667f,	0.0225f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (124 ), new PhantomRect( 0.3945f, 	0.6666667f,	0.0186f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (125 ), new PhantomRect( 0.4131f, 	0.6666667f,	0.0225f,	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (126 ), new PhantomRect( 0.4355f, 	0.6666667f,	0.5635f, 	0.28126666f ) );
			obderelMessageCenterFont.AddCharacter( (char) (32 ),  new PhantomRect( 0.5355f, 	0.6666667f,	0.0203f,	0.28126666f ) );
			
			// Digits are evenly spaced across the strip, with narrower rects for '$', ',' and '.'.
			obderelDashboardCreditsFont			= new PhantomFont( texture2dCanvas_CreditsBetFont, 256.0f, 32.0f );
			obderelDashboardCreditsFont.AddCharacter( '0', 	new PhantomRect( 0, 		0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '1', 	new PhantomRect( 0.05859375f, 	0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '2', 	new PhantomRect( 0.1171875f, 	0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '3', 	new PhantomRect( 0.17578125f, 	0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '4', 	new PhantomRect( 0.234375f, 	0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '5', 	new PhantomRect( 0.29296875f, 	0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '6', 	new PhantomRect( 0.3515625f,	0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '7', 	new PhantomRect( 0.41015625f, 	0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '8', 	new PhantomRect( 0.46875f, 	0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '9', 	new PhantomRect( 0.52734375f, 	0, 0.0546875f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '$', 	new PhantomRect( 0.5859375f, 	0, 0.03515625f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( ',', 	new PhantomRect( 0.64453125f, 	0, 0.02734375f, 1 ) );
			obderelDashboardCreditsFont.AddCharacter( '.', 	new PhantomRect( 0.703125f, 	0, 0.0234375f, 1 ) );

		}

		public override void InitPhantomTexts()
		{
			base.InitPhantomTexts();

			// Credits and bet meters sit side by side at the same height, centred on their anchors
			// so changing digit counts stay centred.
			betText											= new PhantomText( obderelDashboardCreditsFont );
			betText.SetCenterAligned();
			betText.SetMiddleAligned();
			betText.SetAnchorPosition( new PhantomPoint( 0.57421875f, 0.80277777f ) );

			// Anchored inside bigWinDrawRect. RenderGameOverlay sets its text and squeezes it
			// horizontally when it is too wide.
			bigWinText										= new PhantomText( winMeterLargeFont );
			bigWinText.SetMiddleAligned();
			bigWinText.SetCenterAligned();
			bigWinText.SetAnchorPosition( 0.50039065f, 0.07777778f );

			creditsText										= new PhantomText( obderelDashboardCreditsFont );
			creditsText.SetCenterAligned();
			creditsText.SetMiddleAligned();
			creditsText.SetAnchorPosition( new PhantomPoint( 0.4375f, 0.80277777f ) );

			freeSpinsRemainingText							= new PhantomText( obderelDashboardCreditsFont );
			freeSpinsRemainingText.SetCenterAligned();
			freeSpinsRemainingText.SetMiddleAligned();
			freeSpinsRemainingText.SetAnchorPosition( new PhantomPoint( 0.290625f, 0.7875f ) );
			// Starts on the small font. RenderCreditAndBetInformation reassigns the font every
			// frame before setting the text.
			winText											= new PhantomText( winMeterSmallFont );
			winText.SetCenterAligned();
			winText.SetMiddleAligned();
			winText.SetAnchorPosition( new PhantomPoint( 0.71054685f, 0.7777778f ) );
			
			// Both numeric dashboard texts start with fade level 0.0. RenderSlotCaseButtons
			// refreshes their strings every frame.
			obderelCreditsPerLineText							= new PhantomText( obderelCreditsPerLineFont );
			obderelCreditsPerLineText.SetAnchorPosition( 0.59453124f, 0.9284722f );
			obderelCreditsPerLineText.SetFadeLevel( 0.0f );
			obderelLinesPlayedText								= new PhantomText( obderelLinesPlayedFont );
			obderelLinesPlayedText.SetAnchorPosition( 0.40234375f, 0.93333334f );
			obderelLinesPlayedText.SetFadeLevel( 0.0f );
			obderelMessageCenterText							= new PhantomText( obderelMessageCenterFont );
			// Stroke and centre texts share this anchor. RenderDashboardInformationText moves both
			// together each frame through SetMessagePosition.
			obderelMessageCenterText.SetAnchorPosition( new PhantomPoint( 0.5f, 0.745f ) );
			
			obderelMessageStrokeText							= new PhantomText( obderelMessageStrokeFont );
			obderelMessageStrokeText.SetAnchorPosition( new PhantomPoint( 0.5f, 0.745f ) );
			
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// Starts hidden and is shown only by StartFiveOfAKindAnim.
			fiveOfAKindSprite								= new PhantomSprite( fiveOfAKindTileMap );
			fiveOfAKindSprite.SetMidPosition(fiveOfAKindAnimCoord);
			fiveOfAKindSprite.SetVisible( false );
			
			pCoinSpray										= new PhantomSprite( pCoinSprayParticleSystem );
			pCoinSpray.SetMidPosition( 0.5f, 0.43055555f );

			playButtonParticleSprite						= new PhantomSprite( playButtonParticleSystem );
			PhantomRect winRect								= new PhantomRect( 0, 0, 0, 0 );
			PhantomRect repeatRect							= new PhantomRect( 0, 0, 0, 0 );
			PhantomRect disabledRect						= new PhantomRect( 0, 0, 0, 0 );
			PhantomRect maxBetRect							= new PhantomRect( 0, 0, 0, 0 );
			PhantomRect playRect							= new PhantomRect( 0, 0, 0, 0 );
			// The utility fills five rects for the play button. Only the first is used, to centre
			// the play-button particle burst on it.
			SlotUtilityFunctions.GetOBDERELPlayButtonRects( out winRect,
														out maxBetRect,
														out repeatRect,
														out playRect,
														out disabledRect,
														m_eSlotType );
			playButtonParticleSprite.SetMidPosition( winRect.Center() );
		}

		public override void InitButtons()
		{
			base.InitButtons();

			//OBDEREL Coordinates.
			pm												= new OBDERELBigDashboardButton( obderelAtlasTexture, new PhantomPoint( 0.33046874f, 0.77708334f ), new PhantomRect( 0.305859f, 0.75069445f, 0.0515625f, 0.06388889f ), new PhantomRect( 0.2783203f, 0.30371094f, 0.05859375f, 0.03515625f ) );
			pm.buttonEventHandler							= new OBDERELBigDashboardButton.HandleButtonEvent( HandleDenomButton );
			pm.SetLabelOffset( new PhantomRect( 0.0f, 0.025f, 0.0f, 0.0f ) );
			pm.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );
			pm.SetKeybind( KeyCode.I );

			// These rect variables are reused for every button. Each utility fills them in its own
			// out order, and they are passed on to the constructor in that same order, so the
			// names work only as slots.
			PhantomRect winRect								= new PhantomRect( 0, 0, 0, 0 );
			PhantomRect repeatRect							= new PhantomRect( 0, 0, 0, 0 );
			PhantomRect maxBetRect							= new PhantomRect( 0, 0, 0, 0 );
			PhantomRect playRect							= new PhantomRect( 0, 0, 0, 0 );
			PhantomRect disabledRect						= new PhantomRect( 0, 0, 0, 0 );
			SlotUtilityFunctions.GetOBDERELCollectButtonRects( out winRect, 
														   out repeatRect,
														   out playRect,
														   out disabledRect,
														   m_eSlotType );
			// Cash-out button, bound to C.
			collectButton									= new PhantomButton( winRect, repeatRect, obderelAtlasTexture, playRect, disabledRect );
			collectButton.buttonEventHandler				= new PhantomButton.HandleButtonEvent( HandleCashOutButtonEvent );
			collectButton.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );
			collectButton.SetKeybind( KeyCode.C );

			SlotUtilityFunctions.GetOBDERELCreditsPerLineMinusButtonRects( out winRect, 
																	   out repeatRect,
																	   out playRect,
																	   out disabledRect,
																	   m_eSlotType );					
			creditsPerLineMinusButton						= new PhantomButton( winRect, repeatRect, obderelAtlasTexture, playRect, disabledRect );
			// The minus buttons have no key binding. The plus buttons are bound to N and L.
			creditsPerLineMinusButton.buttonEventHandler	= new PhantomButton.HandleButtonEvent( HandleBetPerLineMinusButtonEvent );
			creditsPerLineMinusButton.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );

			SlotUtilityFunctions.GetOBDERELCreditsPerLinePlusButtonRects( out winRect, 
																	   out repeatRect,
																	   out playRect,
																	   out disabledRect,
																	   m_eSlotType );
			creditsPerLinePlusButton						= new PhantomButton( winRect, repeatRect, obderelAtlasTexture, playRect, disabledRect );
			creditsPerLinePlusButton.buttonEventHandler		= new PhantomButton.HandleButtonEvent( HandleBetPerLineButtonEvent );
			creditsPerLinePlusButton.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );
			creditsPerLinePlusButton.SetKeybind( KeyCode.N );

			// Small arrow buttons beside the bet meter. They step the total bet through fixed
			// levels, using HandleDecreaseBetButton and HandleIncreaseBetButton.
			decreaseBetButton								= new OBDERELSmallDashboardButton( obderelAtlasTexture, new PhantomPoint( 0.5328125f, 0.8055556f ), new PhantomRect( 0.528125f, 0.7916667f, 0.01015625f, 0.027777778f ), new PhantomRect( 0.29492188f, 0.34765625f, 0.0126953125f, 0.01953125f ) );
			decreaseBetButton.buttonEventHandler			= new OBDERELSmallDashboardButton.HandleButtonEvent( HandleDecreaseBetButton );
			increaseBetButton								= new OBDERELSmallDashboardButton( obderelAtlasTexture, new PhantomPoint( 0.61640626f, 0.8055556f ), new PhantomRect( 0.6117188f, 0.7888889f, 0.01015625f, 0.027777778f ), new PhantomRect( 0.2783203f, 0.34765625f, 0.0126953125f, 0.01953125f ) );
			increaseBetButton.buttonEventHandler			= new OBDERELSmallDashboardButton.HandleButtonEvent( HandleIncreaseBetButton );

			SlotUtilityFunctions.GetOBDERELLinesPlayedMinusButtonRects( out winRect, 
																	out repeatRect,
																	out playRect,
																	out disabledRect,
																	m_eSlotType );
			linesPlayedMinusButton							= new PhantomButton( winRect, repeatRect, obderelAtlasTexture, playRect, disabledRect );
			linesPlayedMinusButton.buttonEventHandler		= new PhantomButton.HandleButtonEvent( HandleSelectLinesMinusButtonEvent );
			linesPlayedMinusButton.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );

			SlotUtilityFunctions.GetOBDERELLinesPlayedPlusButtonRects( out winRect, 
																	out repeatRect,
																	out playRect,
																	out disabledRect,
																	m_eSlotType );
			linesPlayedPlusButton							= new PhantomButton( winRect, repeatRect, obderelAtlasTexture, playRect, disabledRect );
			linesPlayedPlusButton.buttonEventHandler		= new PhantomButton.HandleButtonEvent( HandleSelectLinesButtonEvent );
			linesPlayedPlusButton.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );
			linesPlayedPlusButton.SetKeybind( KeyCode.L );

			// Bound to Period. HandleInput calls button updates only while the reels are shown, so
			// in the paychart view Period is handled there as next page instead.
			menuButton										= new OBDERELBigDashboardButton( obderelAtlasTexture, new PhantomPoint( 0.25546876f, 0.77708334f ), new PhantomRect( 0.23085937f, 0.75069445f, 0.0515625f, 0.06388889f ), new PhantomRect( 0.27734375f, 0.25390625f, 0.064453125f, 0.044921875f ) );
			menuButton.buttonEventHandler					= new OBDERELBigDashboardButton.HandleButtonEvent( HandleMenuButton );
			menuButton.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );
			menuButton.SetKeybind( KeyCode.Period );

			SlotUtilityFunctions.GetOBDERELMaxBetButtonRects( out winRect, 
														  out playRect,
														  out repeatRect,
														  out maxBetRect,
														  out disabledRect,
														  m_eSlotType );
			// Max-bet, play and repeat all share one handler and the Space key, and start faded
			// out and disabled. SetCaseButtonsEnabled later enables only the one that matches
			// m_iMaxRepeatPlayState, so Space reaches a single button.
			obderelMaxBetButton									= new PhantomButton( winRect, playRect, obderelAtlasTexture, repeatRect, maxBetRect, disabledRect );
			obderelMaxBetButton.buttonEventHandler				= new PhantomButton.HandleButtonEvent( HandlePlayRepeatBetButtonEvent );
			obderelMaxBetButton.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );
			obderelMaxBetButton.SetKeybind( KeyCode.Space );
			obderelMaxBetButton.SetFadeLevel( 0.0f );
			obderelMaxBetButton.SetEnabled( false );

			SlotUtilityFunctions.GetOBDERELPlayButtonRects( out winRect, 
														out maxBetRect,
														out repeatRect,
														out playRect,
														out disabledRect,
														m_eSlotType );
			obderelPlayButton									= new PhantomButton( winRect, maxBetRect, obderelAtlasTexture, repeatRect, playRect, disabledRect );
			obderelPlayButton.buttonEventHandler				= new PhantomButton.HandleButtonEvent( HandlePlayRepeatBetButtonEvent );
			obderelPlayButton.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );
			obderelPlayButton.SetKeybind( KeyCode.Space );
			obderelPlayButton.SetFadeLevel( 0.0f );
			obderelPlayButton.SetEnabled( false );

			SlotUtilityFunctions.GetOBDERELRepeatBetButtonRects( out winRect, 
															 out playRect,
														     out repeatRect,
															 out maxBetRect,
															 out disabledRect,
															 m_eSlotType );
			obderelRepeatBetButton								= new PhantomButton( winRect, playRect, obderelAtlasTexture, repeatRect, maxBetRect, disabledRect ); //OBDEREL Repeat Play Button
			obderelRepeatBetButton.buttonEventHandler			= new PhantomButton.HandleButtonEvent( HandlePlayRepeatBetButtonEvent );
			obderelRepeatBetButton.SetEventSounds( mousePressSample, mouseReleaseSample, mouseOverSample );
			obderelRepeatBetButton.SetKeybind( KeyCode.Space );
			obderelRepeatBetButton.SetFadeLevel( 0.0f );
			obderelRepeatBetButton.SetEnabled( false );

			// All textures are null, so the button is never visible. It is updated only when
			// CONFIG_allowCashCreditsToggle is set.
			winAreaCreditsOrCashToggleButton				= new PhantomButton( winAreaCashCreditsToggleRect, winAreaCashCreditsToggleRect, (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null );
			winAreaCreditsOrCashToggleButton.buttonEventHandler = new PhantomButton.HandleButtonEvent( HandleCreditsOrCashButtonEvent );

			//General setup into disabled state
			menuButton.SetEnabled( false );
			pm.SetEnabled( false );
			decreaseBetButton.SetEnabled( false );
			increaseBetButton.SetEnabled( false );
		}
		
		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();

			// The highlighter is assigned through the property. The payline renderer receives the
			// payline, paybox and animation assets from the earlier stages.
			highlighter										= new OBDERELPaylineHighlighter( obderelPaylineSurround, m_eSlotType, m_iNumberOfPaylines );
			paylineRenderer									= new OBDERELPaylineRenderer( obderelPayline, obderelInnerPaybox, obderelOuterPaybox, obderelPaylineAnimationTileMap, m_eSlotType, m_iNumberOfPaylines );
		}
		
		public override void UpdateSlot()
		{
			base.UpdateSlot();

			// Payout music is driven only when insta-spins are off, since insta-spins pay out
			// instantly without it.
			if ( bInstaSpinsEnabled == false && payoutMusic != null )
			{
				payoutMusic.Update( isPaused, hasFocus );
			}
		}

		/// <summary>
		/// Each case tries its action first. When the action is not allowed, a press during
		/// SHOWING_PAYOUTS pays out the rest of the win at once, and during SHOWING_FIVE_OF_A_KIND
		/// it also stops the animation first. Paychart navigation cases have no such fallback.
		/// </summary>
		public override void FireAction( SlotActions action )
		{
			switch( action )
			{
				case SlotActions.MAX_BET :
					{
						long featureBet = (long)( m_iFeatureBet * GetMaxBetPerLine() ) + (long)( m_iNumberOfPaylines * GetMaxBetPerLine() / m_iLinesPerBet );
						// During free spins this key acts as the repeat key, so no max bet is
						// placed and no insufficient-funds warning is raised.
						if ( IsDoingFreeSpins )
						{
							if ( OkToFireRepeatBet() )
							{
								DoPlayRepeatBet();
							}
							else if ( OkayToDoSkillStop() )
							{
								DoSkillStop();
							}
							else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
							{
								AwardRemainingCredits();
							}
							else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
							{
								StopFiveOfAKindAnim();
								AwardRemainingCredits();
							}
						}
						else
						{
							if ( OkToFireMaxBet() )
							{
								DoMaxBet();
							}
							else if ( OkayToDoSkillStop() )
							{
								DoSkillStop();
							}
							else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
							{
								AwardRemainingCredits();
								// Checked only after the award, so the credits just won count
								// before warning that a maximum bet cannot be afforded.
								if ( m_iCredits < featureBet )
								{
									SlotEventDispatcher.Broadcast( new SlotEventInsufficientFundsBet() );
								}
							}
							else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
							{
								StopFiveOfAKindAnim();
								AwardRemainingCredits();
							}
							else if ( m_iCredits < featureBet &&
									  m_eGameState == GameStates.PLACING_BETS )
							{
								SlotEventDispatcher.Broadcast( new SlotEventInsufficientFundsBet() );
							}
						}
					}
					break;
				case SlotActions.PLAY_REPEAT_BET :
					if ( OkToFireRepeatBet() )
					{
						DoPlayRepeatBet();
					}
					else if ( OkayToDoSkillStop() )
					{
						DoSkillStop();
					}
					else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
					{
						AwardRemainingCredits();

						// The warning is skipped during free spins, since those spins do not
						// charge a bet.
						if ( m_iCredits < GetTotalBetAmount() && 
							 IsDoingFreeSpins == false )
						{
							SlotEventDispatcher.Broadcast( new SlotEventInsufficientFundsBet() );
						}
					}
					else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					else if ( m_iCredits < GetTotalBetAmount() &&
							  m_eGameState == GameStates.PLACING_BETS )
					{
						SlotEventDispatcher.Broadcast( new SlotEventInsufficientFundsBet() );
					}
					break;
				case SlotActions.BET_ONE_CREDIT :
					if ( OkToFireBetOneCredit() )
					{
						DoBetOneCredit();
					}
					else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
					{
						AwardRemainingCredits();
					}
					else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;
				case SlotActions.BET_ONE_PAYLINE :
					if ( OkToFireBetOnePayline() )
					{
						// A bet change after a finished spin and count-up first returns to placing
						// bets and clears the last win's lines, symbol animations and win meter,
						// so the old win is not shown against the new bet.
						if ( IsCountupAndSpinCompleted() )
						{
							m_eGameState = GameStates.PLACING_BETS;
							ClearWinningLines();
							SetAllSymbolsState( SymbolStates.IDLE );
							m_iWinAmount = 0;
						}
						DoBetOnePayline();
					}
					else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
					{
						AwardRemainingCredits();
					}
					else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;
				case SlotActions.BET_ONE_LESS_CREDIT :
					if ( OkToFireBetOneLessCredit() )
					{
						DoBetOneLessCredit();
					}
					else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
					{
						AwardRemainingCredits();
					}
					else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;
				case SlotActions.BET_ONE_LESS_PAYLINE :
					if ( OkToFireBetOneLessPayline() )
					{
						if ( IsCountupAndSpinCompleted() )
						{
							m_eGameState = GameStates.PLACING_BETS;
							ClearWinningLines();
							SetAllSymbolsState( SymbolStates.IDLE );
							m_iWinAmount = 0;
						}
						DoBetOneLessPayline();
					}
					else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
					{
						AwardRemainingCredits();
					}
					else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;
				case SlotActions.SHOW_PREVIOUS_PAYCHART :
					if ( OkToShowOrChangePaychart() )
					{
						DoShowPreviousPaychart();
					}
					break;
				// Opens the paycharts when they are closed. DoShowNextPaychart handles both
				// opening and paging.
				case SlotActions.SHOW_PAYCHART :
					if ( OkToShowOrChangePaychart() )
					{
						DoShowNextPaychart();
					}
					else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
					{
						AwardRemainingCredits();
					}
					else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;
				case SlotActions.SHOW_NEXT_PAYCHART :
					if ( OkToShowOrChangePaychart() )
					{
						DoShowNextPaychart();
					}
					break;
				case SlotActions.CLOSE_PAYCHARTS :
					if ( OkToShowOrChangePaychart() )
					{
						DoClosePaycharts();
					}
					break;
				case SlotActions.SHOW_INSERT_MONEY :
					if ( OkToShowInsertMoneyDiaglogue() )
					{
						DoShowInsertMoney();
					}
					break;
				case SlotActions.FINISH_PAYOUTS :
					// Unconditional: awards whatever is left, or checks payout status when nothing
					// is pending.
					AwardRemainingCredits();
					break;
				case SlotActions.CASH_OUT :
				case SlotActions.FORCE_CASH_OUT:
					{
					if ( OkToFireCashOut() )
					{
						// FORCE_CASH_OUT shares the checks of CASH_OUT and differs only in the
						// flag passed to DoCashOut.
						DoCashOut( action == SlotActions.FORCE_CASH_OUT );
					}
					else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
					{
						AwardRemainingCredits();
					}
					else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					}
					break;
			}
		}

		public override void DoPlayRepeatBet()
		{
			base.DoPlayRepeatBet();

			// Value 2 makes SetCaseButtonsEnabled show the repeat button for the rest of the spin.
			m_iMaxRepeatPlayState = 2;

			if ( CONFIG_ShowRetailDashboardButtons )
			{
				playButtonParticleSprite.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() );
			}
			// The max-bet sound plays only when the total bet equals the table maximum. For
			// example, 30 lines × 5 per line against 30 paylines × max 5 per line gives 150 on
			// both sides. It never plays during free spins.
			if ( m_iPaylinesBetCount * m_iBetPerLine == m_iNumberOfPaylines * m_iMaxBetPerLine &&
				 !IsDoingFreeSpins )
			{
				maxBetSample.Play();
			}

		}

		public override void DoMaxBet()
		{
			base.DoMaxBet();

			// Same follow-up as DoPlayRepeatBet: switch to the repeat button, show the particle
			// burst, and play the max-bet sound only at the full bet outside free spins.
			m_iMaxRepeatPlayState = 2;

			if ( CONFIG_ShowRetailDashboardButtons )
			{
				playButtonParticleSprite.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() );
			}
			if ( m_iPaylinesBetCount * m_iBetPerLine == m_iNumberOfPaylines * m_iMaxBetPerLine &&
				 !IsDoingFreeSpins )
			{
				maxBetSample.Play();
			}
		}

		/// <summary>
		/// Per-frame logic: symbol animations advance first, then the handler for the current game
		/// state runs, then the layers for the current render state update.
		/// </summary>
		public override void UpdateGameState()
		{
			int i = 0;

			for( i = 0; i < animatingSymbolCount; i++ )
			{
				animatingSymbols[ i ].Update();
			}

			switch ( m_eGameState )
			{
				case GameStates.INSERTING_MONEY :
					{
						// Nothing to update while money is being inserted.
						break;
					}
				case GameStates.PLACING_BETS:
					{
						UpdatePlacingBetsState();
					}
					break;
				case GameStates.SHOWING_PAYOUTS :
					// Free-spin wins are counted into the free-spin total rather than into
					// credits, so each mode has its own paying-out handler.
					if ( IsDoingFreeSpins )
					{
						UpdateFreeSpinsPayingOutState();
					}
					else
					{
						UpdatePayingOutState();
					}
					break;
				case GameStates.SHOWING_FIVE_OF_A_KIND :
					UpdateFiveOfAKindState();
					break;
				case GameStates.SPINNING_REELS:
					UpdateSpinningReelsState();	
					break;
				case GameStates.SHOWING_FREE_SPINS_TRIGGERED :
					UpdateFreeSpinsTriggeredState();
					break;
				case GameStates.TRANSITION_OUT_OF_FREE_SPINS :
					UpdateTransitionOutOfFreeSpinMode();
					break;
				case GameStates.TRANSITION_OUT_OF_BONUS :
					UpdateTransitionOutOfBonusRound();
					break;
				case GameStates.SHOWING_BONUS_TRIGGERED:
					UpdateBonusTriggeredState();	
					break;
			}

			switch ( m_eRenderState )
			{
				case RenderStates.SHOWING_REELS:
					{
						UpdateReelPlateLayer();
						UpdatePreSymbolLayer();
						UpdateSymbolsLayer();
						UpdateSavedSymbolsLayer();
						UpdateSymbolOverlayLayer();
						UpdatePaylineLayer();
						UpdatePaylineOverlayLayer();
						UpdateGameLogoAndInfoBanners();
						UpdateGameOverlayLayer();
					}
					break;
				// The paychart view keeps the reel and payline layers updating behind the chart.
				// It skips the logo and overlay updates and adds the paychart update.
				case RenderStates.SHOWING_PAYCHARTS:
                {
                    UpdateReelPlateLayer();
                    UpdatePreSymbolLayer();
                    UpdateSymbolsLayer();
                    UpdateSavedSymbolsLayer();
                    UpdateSymbolOverlayLayer();
                    UpdatePaylineLayer();
                    UpdatePaylineOverlayLayer();
                    UpdatePaycharts();
                }
					break;
				case RenderStates.SHOWING_BONUS :
					UpdateBonus();
					break;
			}
		}

		/// <summary>
		/// Stays in SHOWING_FIVE_OF_A_KIND until every action queued on the sprite has finished,
		/// then moves on to the payout.
		/// </summary>
		public virtual void UpdateFiveOfAKindState()
		{
			fiveOfAKindSprite.Update();
			if ( fiveOfAKindSprite.ActionsComplete() )
			{
				PostFiveOfAKind();
			}
		}

		/// <summary>
		/// Payout step after the five-of-a-kind animation, reached either when it finishes or
		/// through StopFiveOfAKindAnim. It mirrors StartCountup's payout reporting, but always
		/// enters SHOWING_PAYOUTS and does not reset the winning-line index.
		/// </summary>
		public virtual void PostFiveOfAKind()
		{
			if ( IsDoingFreeSpins &&
				 currentWinningLines.Size() > 0 )
			{
				// During free spins the free-spin music is stopped whenever there is any winning
				// line.
				StopFreeSpinMusic();
			}

			fiveOfAKindSprite.SetVisible( false );
			// The bet reported here is GetTotalBetAmount, as in StartCountup.
			SlotEventDispatcher.Broadcast( new SlotEventPayout( GetTotalWinAmount(),
															    GetTotalBetAmount(),
															    (int)m_eCurrentDenomination,
															    bDreamWorld,
																IsDoingFreeSpins,
															  PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed() ) );

			long winAmount = GetTotalWinAmount();
			// The win is added to the pending amount rather than to credits. The paying-out state
			// then moves it into the meters bit by bit.
			m_i64CreditsToPayout += winAmount;

			// A positive total counts as a win and exactly zero as a loss. Any other total
			// triggers neither handler.
			if ( GetTotalWinAmount() > 0L )
			{
				HandleWinningSpin();
			}
			else if ( GetTotalWinAmount() == 0L )
			{
				HandleLosingSpin();
			}

			if ( IsDoingFreeSpins == false )
			{
				// Session statistics are updated only for base-game spins, not for free spins.
				UpdateSessionStats( PaidForSpin() );
			}

			m_eGameState = GameStates.SHOWING_PAYOUTS;
			// Starting the paid-out timer now means the first count-up step happens once more than
			// 15 ms have passed.
			m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();

			if ( m_i64CreditsToPayout > 0L )
			{
				PlayPayingOutSound();
			}
		}

		/// <summary>
		/// Empty hook for reel-plate buttons drawn by subclasses. RenderSlotCaseButtons calls it
		/// every frame.
		/// </summary>
		public virtual void RenderReelPlateButtons()
		{
		}

		public override void RenderSlotCaseButtons()
		{
			// Button enablement follows the input lock only while the reels are shown. While
			// paycharts are up the buttons keep their last state.
			if ( m_eRenderState == RenderStates.SHOWING_REELS )
			{
				SetCaseButtonsEnabled( !bInputDisabled );
			}
			RenderReelPlateButtons();

			if ( CONFIG_ShowRetailDashboardButtons )
			{
				collectButton.Draw();
				linesPlayedMinusButton.Draw();
				linesPlayedPlusButton.Draw();
			}
			// Refreshed every frame from the lines currently bet.
			obderelLinesPlayedText.SetText( m_iPaylinesBetCount.ToString() );

			if ( CONFIG_ShowRetailDashboardButtons )
			{
				creditsPerLineMinusButton.Draw();
				creditsPerLinePlusButton.Draw();
			}
			// Shows the bet per line either as a plain credit count or formatted through
			// GetCreditsString in the current denomination and cash/credit mode.
			if ( FiveReelSlotGame.CONFIG_bShouldDisplayBetPerLineAsCredit )
			{
				obderelCreditsPerLineText.SetText( m_iBetPerLine.ToString() );
			}
			else
			{
				obderelCreditsPerLineText.SetText( PhantomSlotUtil.GetCreditsString( m_iBetPerLine, m_eCurrentDenomination, ShowAsCash, false ) );
			}
		}
		/// <summary>
		/// Shows and enables exactly one of the max-bet, play and repeat buttons, chosen by
		/// m_iMaxRepeatPlayState. The visible one is enabled only when bEnabled is true. The five
		/// other dashboard buttons follow the input lock and the dashboard-button flag whatever the
		/// state.
		/// </summary>
		protected virtual void SetCaseButtonsEnabled( bool bEnabled )
		{
			if ( m_iMaxRepeatPlayState == 0 )
			{
				obderelMaxBetButton.SetEnabled( bEnabled );
				obderelMaxBetButton.SetVisible( true );

				obderelRepeatBetButton.SetEnabled( false );
				obderelRepeatBetButton.SetVisible( false );
				
				obderelPlayButton.SetEnabled( false );
				obderelPlayButton.SetVisible( false );
			}
			else if ( m_iMaxRepeatPlayState == 1 )
			{
				obderelMaxBetButton.SetEnabled( false );
				obderelMaxBetButton.SetVisible( false );

				obderelRepeatBetButton.SetEnabled( false );
				obderelRepeatBetButton.SetVisible( false );
				
				obderelPlayButton.SetEnabled( bEnabled );
				obderelPlayButton.SetVisible( true );
			}
			else if ( m_iMaxRepeatPlayState == 2 )
			{
				obderelMaxBetButton.SetEnabled( false );
				obderelMaxBetButton.SetVisible( false );

				obderelRepeatBetButton.SetEnabled( bEnabled );
				obderelRepeatBetButton.SetVisible( true );
				
				obderelPlayButton.SetEnabled( false );
				obderelPlayButton.SetVisible( false );
			}

			collectButton.SetEnabled( !bInputDisabled && CONFIG_ShowRetailDashboardButtons );
			linesPlayedMinusButton.SetEnabled( !bInputDisabled && CONFIG_ShowRetailDashboardButtons );
			linesPlayedPlusButton.SetEnabled( !bInputDisabled && CONFIG_ShowRetailDashboardButtons );
			creditsPerLineMinusButton.SetEnabled( !bInputDisabled && CONFIG_ShowRetailDashboardButtons );
			creditsPerLinePlusButton.SetEnabled( !bInputDisabled && CONFIG_ShowRetailDashboardButtons );

		}
		public override void RenderCreditAndBetInformation()
		{
			// Credits and total bet are formatted with the same denomination, cash/credit and
			// bet-per-line settings as the win meter below.
			creditsText.SetText( PhantomSlotUtil.GetCreditsString( m_iCredits, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine ) );
			betText.SetText( PhantomSlotUtil.GetCreditsString( GetTotalBetAmount(), m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine ) );

			if ( bShowingWinAnimation && CONFIG_ShowRetailWinAnimation )
			{
				// Frames advance only after more than 77 ms, so one pass through the 13 frames
				// takes at least about 1 second. Index 13 wraps to 0 and ends the first loop.
				if ( ( PhantomUtil.PhantomGetTimeMS() - lastWinAnimUpdateTime ) > 77.0f )
				{
					currentWinAnimFrame += 1;
					if ( currentWinAnimFrame >= 13 )
					{
						currentWinAnimFrame = 0;
						bWinAnimFirstLoop = false;
					}
					lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();
				}
				//During the first loop we will scale the alpha so we won't see
				// a snap during the loop when render takes over. Then disable that for the remaining iterations.
				if ( bWinAnimFirstLoop )
				{
					RenderTransform trans = new RenderTransform();
					// Alpha rises from 0 at frame 0 to 1 at frame 12 (frame 6 gives 0.5), fading
					// the animation in over its first pass.
					trans.color.a = currentWinAnimFrame / (float)( 13 - 1 );
					//Draws rolling credits.
					winAnims[ currentWinAnimFrame ].Draw( winAnimDrawRect, trans );
				}
				else
				{
					//Draws rolling credits.
					winAnims[ currentWinAnimFrame ].Draw( winAnimDrawRect, null );
				}
			}

			long winAmount = m_iWinAmount;
			if ( IsDoingFreeSpins )
			{
				// During free spins the meter shows the running free-spin total rather than the
				// current spin's win.
				winAmount = m_i64FreeSpinWinAmount;
			}

			string content = PhantomSlotUtil.GetCreditsString( winAmount, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine );
			// The font is chosen by formatted string length: up to 3 characters uses the large
			// font, 4 to 5 the medium font, and 6 or more the small one. A 5-character string
			// therefore uses the medium font.
			if ( content.Length < 4 )
			{
				winText.SetFont( winMeterLargeFont );
			}
			else if ( content.Length < 6 )
			{
				winText.SetFont( winMeterMediumFont );
			}
			else
			{
				winText.SetFont( winMeterSmallFont );
			}

			winText.SetText( content );

		}

		/// <summary>
		/// Messages in priority order: the current winning line's text and colour while payouts
		/// show, "BONUS!" for either trigger state, "Good Luck!" while base-game reels spin, the
		/// free-spin banner during free spins, and otherwise an empty string.
		/// </summary>
		public override void RenderDashboardInformationText ()
		{
			if ( m_eGameState == GameStates.SHOWING_PAYOUTS &&
				 currentWinningLines.Size() >= 1 )
			{
				// m_iCurrentWinningLineIndex indexes the list directly, so this relies on the
				// index staying inside currentWinningLines whenever payouts are shown.
				SetMessageText( currentWinningLines[ m_iCurrentWinningLineIndex ].text,
							    currentWinningLines[ m_iCurrentWinningLineIndex ].payboxColor );
			}
			else if ( m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED )
			{
				SetMessageText( "BONUS!", new PhantomColor( 1.0f, 1.0f, 1.0f, 1.0f ) );
			}
			else if ( m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED )
			{
				SetMessageText( "BONUS!", new PhantomColor( 1.0f, 1.0f, 1.0f, 1.0f ) );
			}
			else if ( m_eGameState == GameStates.SPINNING_REELS &&
					  IsDoingFreeSpins == false )
			{
				SetMessageText( "Good Luck!", new PhantomColor( 1.0f, 1.0f, 1.0f, 1.0f ) );
			}
			else if ( IsDoingFreeSpins )
			{
				SetMessageText( "Bonus Reels In Play", new PhantomColor( 1.0f, 1.0f, 1.0f, 1.0f ) );
			}
			else
			{
				SetMessageText( string.Empty, new PhantomColor( 1.0f, 1.0f, 1.0f, 1.0f ) );
			}
			
			if ( IsDoingFreeSpins )
			{
				// During free spins the message anchor moves slightly left of centre.
				SetMessagePosition( 0.47f, 0.745f );
			}
			else
			{
				SetMessagePosition( 0.5f, 0.745f );
			}
		}

		public virtual void DrawMessageCenterText()
		{
			// The stroke text is drawn first so the tinted centre text lands on top of it.
			obderelMessageStrokeText.Draw( null );
			obderelMessageCenterText.Draw( null );
		}

		public override string GetFreeSpinsPaidText( long credits )
		{
			return "Free Spins Pay " + PhantomSlotUtil.GetCreditsString( credits, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine );
		}
		public override string GetBonusPaidText( long credits )
		{
			return "Bonus Pay " + PhantomSlotUtil.GetCreditsString( credits, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine );
		}
		// The words of the line pay text, e.g. "Line 3 Pay 40".
		protected virtual string LinesWordToUse { get { return "Line"; } }
		protected virtual string PayTextToUse { get { return "Pay"; } }

		public override string GetLinePayText( int paylineIndex, long creditsWon )
		{
			// Unlike the other text builders here, this formats the amount with only the amount
			// and denomination, leaving out the cash/credit and bet-per-line arguments.
			return LinesWordToUse + " " + paylineIndex.ToString() + " " + PayTextToUse + " " + PhantomSlotUtil.GetCreditsString( creditsWon, m_eCurrentDenomination );
		}
		/// <summary>
		/// Only the centre text takes the colour. The stroke text keeps its own colour.
		/// </summary>
		public virtual void SetMessageText( string text, PhantomColor color )
		{
			obderelMessageStrokeText.SetText( text );
			obderelMessageCenterText.SetText( text );
			obderelMessageCenterText.SetColor( color );
		}
		public virtual void SetMessagePosition( float x, float y )
		{
			obderelMessageStrokeText.SetAnchorPosition( x, y );
			obderelMessageCenterText.SetAnchorPosition( x, y );
		}

		public virtual void RenderAnticipationTileMap()
		{
			// The tile map advances only while this is called, which happens only while
			// bDoingAnticipation is true.
			anticipationAnimatingTileMap.Update();
			anticipationAnimatingTileMap.DrawMid( SlotUtilityFunctions.GetSymbolMidPosition( anticipationReel, 2, m_eSlotType ), null );
		}
		/// <summary>
		/// Overlay pass after every other reel layer: anticipation, the five-of-a-kind sprite, then
		/// big-win banner and coin spray, then the play-button particles.
		/// </summary>
		public override void RenderGameOverlay()
		{
			if ( bDoingAnticipation )
			{
			    RenderAnticipationTileMap();
			}
			
			fiveOfAKindSprite.Draw();

			//Both free spins and base games use OBDEREL.
			if ( bShowingBigWin &&
				 DoesGameUseBigWins() )
			{
				if ( bUsesCustomBigWin == false )
				{
					// The banner amount uses the current spin's m_iWinAmount, which grows as the
					// count-up ticks.
					string content = PhantomSlotUtil.GetCreditsString( m_iWinAmount, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine );
					bigWinDrawable.Draw( bigWinDrawRect, null );
					bigWinText.SetText( content );
					if ( CONFIG_ShowBigWinText )
					{
						RenderTransform rt = new RenderTransform();
						// Squeezes the amount horizontally to fit 0.2125 of the screen width,
						// never stretching it. A text 0.425 wide gets scale 0.5, and anything up
						// to 0.2125 keeps scale 1.
						rt.xScale = Mathf.Min( 1.0f, 0.2125f / bigWinText.GetCurrentTextWidth() );
						bigWinText.Draw( rt );
					}
				}
				pCoinSpray.Update();
				pCoinSpray.Draw();

				// StartCountup sets the payout loop's volume to 0 for a big win. Once the big-win
				// sound's duration has passed, the loop fades back in over 500 ms, and this
				// happens only once per big win.
				if ( bigWinSoundDone == false &&
					 ( PhantomUtil.PhantomGetTimeMS() - bigWinTimer ) >= GetBigWinSoundDuration() )
				{
					bigWinSoundDone = true;
					payoutMusic.SetFadeIn( 0.5f * 1000.0f );
				}
			}

			if ( CONFIG_ShowRetailDashboardButtons )
			{
				playButtonParticleSprite.Update();
				playButtonParticleSprite.Draw();
			}
		}
		public virtual float GetBigWinSoundDuration()
		{
			// Seven seconds, in the milliseconds used by PhantomGetTimeMS throughout.
			return 7.0f * 1000.0f;
		}
		/// <summary>
		/// Two passes over the same state. First paylines and payboxes are drawn through
		/// paylineRenderer, then the highlighter is drawn over them. Nothing is drawn while
		/// insta-spins are on.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			if ( bInstaSpinsEnabled )
			{
				return;
			}

			int i;
			WinningLineInfo currentWinningLine;
			SlotSymbolPosition currentSymbolPos = null;

			if ( m_bShowingSolidPaylines &&
				 m_eGameState == GameStates.PLACING_BETS &&
				 m_iPaylinesBetCount > 0 )
			{
				// While bets are placed, the first m_iPaylinesBetCount paylines are drawn solid,
				// with zero symbols and credits.
				for( i = 0; i < m_iPaylinesBetCount; i++ )
				{
					paylineRenderer.DrawPayline( i, 0, 0, true );
				}
			}
			else if ( m_eGameState == GameStates.SHOWING_PAYOUTS ||
					  m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
			{
				if ( m_iCurrentWinningLineIndex >= 0 &&
					 currentWinningLines.Size() > 0 )
				{
					currentWinningLine = currentWinningLines[ m_iCurrentWinningLineIndex ];
					// A payline win draws its line with the symbol count and credits. A
					// specific-symbols win draws a paybox around each symbol of interest, unless
					// the hook declines for that symbol.
					if ( currentWinningLine.winningLineType == WinningLineTypes.PAYLINE )
					{
						paylineRenderer.DrawPayline( currentWinningLine.paylineIndex,
													 currentWinningLine.winningSymbolCount,
													 currentWinningLine.creditsWon,
													 false );
					}
					else if ( currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS &&
							  DrawPayboxesAroundSpecificSymbols( currentWinningLine.GetWinningSymbol() ) )
					{
						for( i = 0; i < currentWinningLine.symbolsOfInterest.Size(); i++ )
						{
							currentSymbolPos = currentWinningLine.symbolsOfInterest[ i ];
							paylineRenderer.DrawPaybox( currentSymbolPos.reel,
														currentSymbolPos.row,
														currentWinningLine.creditsWon,
														currentWinningLine.payboxColor );
						}
					}
				}
			}
			else if ( m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED ||
					  m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED )
			{
				if ( currentWinningLines.Size() > 0 )
				{
					// Trigger states show only the first winning line, usually the triggering
					// scatter, boxed symbol by symbol.
					currentWinningLine = currentWinningLines[ 0 ];
					if ( DrawPayboxesAroundSpecificSymbols( currentWinningLine.GetWinningSymbol() ) )
					{
						if ( currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS )
						{
							for( i = 0; i < currentWinningLine.symbolsOfInterest.Size(); i++ )
							{
								currentSymbolPos = currentWinningLine.symbolsOfInterest[ i ];
								paylineRenderer.DrawPaybox( currentSymbolPos.reel,
															currentSymbolPos.row,
															currentWinningLine.creditsWon,
															currentWinningLine.payboxColor );
							}
						}
					}
				}
			}

			if ( highlighter != null )
			{
				// The highlighter updates every frame it exists, even when nothing is highlighted
				// below.
				highlighter.Update();
			}
			if ( m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED ||
				 m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED )
			{
				if ( currentWinningLines.Size() > 0 )
				{
					currentWinningLine = currentWinningLines[ 0 ];
					if ( currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS )
					{
						// Scatter grid of 5 reels by 4 rows, all -1. Each symbol of interest marks
						// its cell 0. Rows here are 1-based, hence row - 1: reel 2, row 3 marks
						// [2, 2].
						int[ , ] highlightSpots = 	{ 
														{ -1, -1, -1, -1 },
														{ -1, -1, -1, -1 },
														{ -1, -1, -1, -1 },
														{ -1, -1, -1, -1 },
														{ -1, -1, -1, -1 }
													};
													
						for( i = 0; i < currentWinningLine.symbolsOfInterest.Size(); i++ )
						{
							highlightSpots[ currentWinningLine.symbolsOfInterest[ i ].reel, currentWinningLine.symbolsOfInterest[ i ].row - 1 ] = 0;
						}
						if ( DrawPayboxesAroundSpecificSymbols( currentWinningLine.GetWinningSymbol() ) &&
							 highlighter != null )
						{
							highlighter.CreateScatterHighlight( highlightSpots );
							highlighter.Draw();
						}
					}
				}
			}

			if ( m_eGameState == GameStates.SHOWING_PAYOUTS ||
				 m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
			{
				// During payouts a payline win gets a payline highlight over its winning symbols,
				// and a specific-symbols win gets the same scatter grid as the trigger states.
				if ( m_iCurrentWinningLineIndex >= 0 &&
					 currentWinningLines.Size() > 0 )
				{
					currentWinningLine = currentWinningLines[ m_iCurrentWinningLineIndex ];
					if ( currentWinningLine.winningLineType == WinningLineTypes.PAYLINE )
					{
						if ( highlighter != null )
						{
							highlighter.CreateHighlight( currentWinningLine.paylineIndex, currentWinningLine.winningSymbolCount );
							highlighter.Draw();
						}
					}
					else if ( currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS )
					{
						int[ , ] highlightSpots = 	{ 
														{ -1, -1, -1, -1 },
														{ -1, -1, -1, -1 },
														{ -1, -1, -1, -1 },
														{ -1, -1, -1, -1 },
														{ -1, -1, -1, -1 }
													};
													
						for( i = 0; i < currentWinningLine.symbolsOfInterest.Size(); i++ )
						{
							highlightSpots[ currentWinningLine.symbolsOfInterest[ i ].reel, currentWinningLine.symbolsOfInterest[ i ].row - 1 ] = 0;
						}
						if ( DrawPayboxesAroundSpecificSymbols( currentWinningLine.GetWinningSymbol() ) &&
							 highlighter != null )
						{
							highlighter.CreateScatterHighlight( highlightSpots );
							highlighter.Draw();
						}
					}
				}
			}
		}

		/// <summary>
		/// Hook that lets subclasses suppress payboxes and scatter highlights for chosen winning
		/// symbol types. The default allows all of them.
		/// </summary>
		public virtual bool DrawPayboxesAroundSpecificSymbols( int symbolType )
		{
			return true;
		}

		/// <summary>
		/// Hook consulted by SetSlotToPayout when a five-symbol payline wins without a big win.
		/// Returning false sends that win straight to the normal count-up.
		/// </summary>
		public virtual bool NeedToShowFiveOfAKind()
		{
			return true;
		}
		/// <summary>
		/// Plays frames 0 to 27 of the 2 by 14 sheet once at 15 fps. The sound is also queued at 1
		/// / (15 × (1 / 28)) × 1000 ≈ 1867 ms, the length of the 28 frames, in addition to the
		/// immediate Play below.
		/// </summary>
		public virtual void StartFiveOfAKindAnim()
		{
			fiveOfAKindSprite.SetVisible( true );
			fiveOfAKindSprite.QueueTileMapAnimation( PhantomUtil.PhantomGetTimeMS(), //Start now.
                                                     0,         //Start Frame.
                                                     27,        //End Frame.
                                                     15.0f,     //Frames per Second.
                                                     1,         //Number of Loops.
                                                     28,        //Ending Frame.
                                                     0,
                                                     PhantomSpriteInterpolationCurveTypes.NONE,
                                                     0.0f, //unused x from
                                                     0.0f  ); //unused y from.
			fiveOfAKindSprite.QueuePlaySound( PhantomUtil.PhantomGetTimeMS() + ( 1.0f / ( 15.0f * ( 1.0f / 28.0f ) ) * 1000.0f ), fiveOfAKindSample );
			fiveOfAKindSample.Play();
		}
		/// <summary>
		/// Skips the rest of the animation. Because PostFiveOfAKind moves the state to
		/// SHOWING_PAYOUTS, UpdateFiveOfAKindState is not reached again and the payout is not
		/// repeated.
		/// </summary>
		public virtual void StopFiveOfAKindAnim()
		{
			fiveOfAKindSprite.ClearActionsQueue();

			fiveOfAKindSprite.SetVisible( false );

			fiveOfAKindSample.SetFadeOut( 100.0f );

			PostFiveOfAKind();
		}

		/// <summary>
		/// After base input handling: paychart button clicks, then M for max bet when not in the
		/// paychart branch, then Comma and Period paging. Dashboard buttons update only while the
		/// reels are shown and nothing has handled input yet.
		/// </summary>
		public override void HandleInput()
		{
			base.HandleInput();

			if ( bHaveHandledInputEvent == false &&
				 m_eRenderState == RenderStates.SHOWING_PAYCHARTS )
			{
				// The current region is saved and the help sub-region applied only around the
				// hit-tests, then restored, just as Draw does around RenderPaycharts.
				PhantomRect currentDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
				if ( useHelpScreenSubRegion )
				{
					DrawUtils.SetDrawRegion( helpScreenSubRegion );
				}
				//Let's see if they are pressing a button.
				PhantomPoint mouseCoords = PhantomUtil.GetCurrentMouseCoord();
				
				if ( paychartPrevButtonMORect.Contains( mouseCoords ) )
				{
					// Clicks act on mouse-button release, so press-and-drag off a button does
					// nothing.
					if ( Input.GetMouseButtonUp( 0 ) )
					{
						FireAction( SlotActions.SHOW_PREVIOUS_PAYCHART );
					}
				}
				else if ( paychartReturnButtonMORect.Contains( mouseCoords ) )
				{
					if ( Input.GetMouseButtonUp( 0 ) )
					{
						FireAction( SlotActions.CLOSE_PAYCHARTS );
					}
					// Hovering the return area marks input as handled even without a click, which
					// blocks the keyboard paging and button updates below for that frame.
					bHaveHandledInputEvent = true;
				}
				else if ( paychartNextButtonMORect.Contains( mouseCoords ) )
				{
					if ( Input.GetMouseButtonUp( 0 ) )
					{
						FireAction( SlotActions.SHOW_NEXT_PAYCHART );
					}
				}
				if ( useHelpScreenSubRegion )
				{
					DrawUtils.SetDrawRegion( currentDrawRegion );
				}
			}
			else if ( Input.GetKeyUp( KeyCode.M ) )
			{
				FireAction( SlotActions.MAX_BET );
			}
			if ( bHaveHandledInputEvent == false &&
				 m_eRenderState == RenderStates.SHOWING_PAYCHARTS )
			{
				if ( Input.GetKeyUp( KeyCode.Comma ) )
				{
					// Comma pages back, but on the first page it closes the paycharts, and marks
					// input handled so Period is not read in the same frame.
					if ( m_iCurrentPaychartIndex != 0 )
					{
						FireAction( SlotActions.SHOW_PREVIOUS_PAYCHART );
					}
					else
					{
						FireAction( SlotActions.CLOSE_PAYCHARTS );
						bHaveHandledInputEvent = true;
					}
				}
				if ( bHaveHandledInputEvent == false && Input.GetKeyUp( KeyCode.Period ) )
				{
					FireAction( SlotActions.SHOW_NEXT_PAYCHART );
				}
			}
			if ( bHaveHandledInputEvent == false &&
				 m_eRenderState == RenderStates.SHOWING_REELS )
			{
				UpdateButtons();
			}
		}
		
		/// <summary>
		/// Order is fixed but each button only reacts to its own rect and key. Reel-plate buttons
		/// are updated afterwards regardless of the dashboard flag.
		/// </summary>
		public virtual void UpdateButtons ()
		{
			if ( CONFIG_ShowRetailDashboardButtons )
			{
				collectButton.Update();
				linesPlayedPlusButton.Update();
				creditsPerLinePlusButton.Update();
				obderelMaxBetButton.Update();
				obderelPlayButton.Update();
				obderelRepeatBetButton.Update();
				linesPlayedMinusButton.Update();
				creditsPerLineMinusButton.Update();
			}
			UpdateReelPlateButtons();
		}
		public virtual void UpdateReelPlateButtons()
		{
			// The invisible cash/credits toggle only reacts when the base configuration allows
			// toggling.
			if ( FiveReelSlotGame.CONFIG_allowCashCreditsToggle )
			{
				winAreaCreditsOrCashToggleButton.Update();
			}
			if ( CONFIG_ShowRetailDashboardButtons )
			{
				menuButton.Update();
				pm.Update();
				decreaseBetButton.Update();
				increaseBetButton.Update();
			}
		}
		/// <summary>
		/// Base-game count-up. Insta-spins move everything at once. Otherwise, at most every 15 ms,
		/// credits move from pending into the meters at a rate fixed by the tier's fade delay, and
		/// when nothing is left the effects stop and payout status may be checked.
		/// </summary>
		public override void UpdatePayingOutState()
		{
			if ( bInstaSpinsEnabled )
			{
				m_fCreditPaidOutTimer = 0.0f;
				m_iWinAmount += m_i64CreditsToPayout;
				m_iCredits += m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0;
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0.0f;
			}

			// Minimum gap in milliseconds between count-up steps.
			float tickAddOriginal = 15.0f;
			if ( ( PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer ) > tickAddOriginal )
			{
					if ( m_i64CreditsToPayout > 0 )
					{
						// With no fade delay the whole pending amount is paid in one step.
						long tickAdd = m_i64CreditsToPayout;
						double elapsedMS = 0;
						
						if ( m_fFreeSpinsMusicFadeInDelay > 0.0f )
						{
							// Fraction of the fade delay elapsed since the payout sound started,
							// clamped to 0 to 1. With a 2000 ms delay and 1000 ms elapsed it is
							// 0.5.
							elapsedMS = ( PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime ) / m_fFreeSpinsMusicFadeInDelay;
						}
						if ( elapsedMS > 1.0 )
						{
							elapsedMS = 1.0;
						}
						else if ( elapsedMS < 0.0 )
						{
							elapsedMS = 0.0;
						}
						
						if ( m_fFreeSpinsMusicFadeInDelay > 0.0f )
						{
							// Step that brings credits to start + fraction × win. Starting at 1000
							// credits with a 500 win at fraction 0.5, the target is 1250. If
							// credits are already 1200, 50 are added, and at fraction 1 the rest
							// is paid.
							tickAdd = (long)( elapsedMS * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_iCredits ); //Keep up to a constant rate.
						}
						
						if ( m_i64CreditsToPayout >= tickAdd )
						{
							m_iWinAmount += tickAdd;
							m_iCredits += tickAdd;
							m_i64CreditsToPayout -= tickAdd;
						}
						else
						{
							m_iWinAmount += m_i64CreditsToPayout;
							m_iCredits += tickAdd;
							m_i64CreditsToPayout = 0;
						}
						m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}

					// Checked after the step, so the step that empties the pending amount also
					// stops the coin spray and rolling credits in the same frame.
					if ( m_i64CreditsToPayout == 0 )
					{
						pCoinSpray.QueueStopAnimation( PhantomUtil.PhantomGetTimeMS() );
						bShowingWinAnimation = false;
						if ( !m_bShownAllWinningPaylines )
						{
							m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
						}
						if ( m_bNeedToCheckPayoutStatus )
						{
							CheckPayoutStatus();
						}
					}
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		/// <summary>
		/// Free-spin count-up. It mirrors UpdatePayingOutState, but pays into
		/// m_i64FreeSpinWinAmount and uses that as the paced meter. Once nothing is pending, it
		/// waits GetTimeToTransitionOutOfFreeSpinsPayingOutState after the last step before
		/// checking payout status.
		/// </summary>
		public override void UpdateFreeSpinsPayingOutState()
		{
			if ( bInstaSpinsEnabled )
			{
				m_fCreditPaidOutTimer = 0.0f;
				m_iWinAmount += m_i64CreditsToPayout;
				m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0;
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0.0f;
			}
			if ( ( PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer ) > 15.0f )
			{
				if ( m_i64CreditsToPayout > 0 )
				{
					long tickAdd = m_i64CreditsToPayout;
					double elapsedMS = 0;
					if ( m_fFreeSpinsMusicFadeInDelay > 0.0f )
					{
						elapsedMS = ( PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime ) / m_fFreeSpinsMusicFadeInDelay;
					}
					if ( elapsedMS > 1.0 )
					{
						elapsedMS = 1.0;
					}
					else if ( elapsedMS < 0.0 )
					{
						elapsedMS = 0.0;
					}
					if ( m_fFreeSpinsMusicFadeInDelay > 0.0f )
					{
						tickAdd = (long)( elapsedMS * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_i64FreeSpinWinAmount ); //Keep up to a constant rate.
					}
							

					if ( m_i64CreditsToPayout >= tickAdd )
					{
						m_iWinAmount 			+= tickAdd;
						m_i64FreeSpinWinAmount 	+= tickAdd;
						m_i64CreditsToPayout 	-= tickAdd;
					}
					else
					{
						m_iWinAmount 			+= m_i64CreditsToPayout;
						m_i64FreeSpinWinAmount 	+= tickAdd;
						m_i64CreditsToPayout 	= 0;
					}
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
				else
				{
					pCoinSpray.QueueStopAnimation( PhantomUtil.PhantomGetTimeMS() );
					bShowingWinAnimation = false;
					// While winning lines are still cycling, the wait timer is pushed forward each
					// step, so status is checked only after every line has been shown and the wait
					// has passed.
					if ( !m_bShownAllWinningPaylines )
					{
						m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}
					if ( ( PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer ) > GetTimeToTransitionOutOfFreeSpinsPayingOutState() )
					{
						CheckPayoutStatus();
					}
				}
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
			// Runs every frame, outside the 15 ms gate, so the music is restored on time even
			// between count-up steps.
			UpdateMusicFreeSpinsPayingOutState();
		}

		/// <summary>
		/// Once the tier's fade delay has passed since the payout sound started, the free-spin
		/// music fades over 250 ms. The volume arguments are the reverse of the ones StartCountup
		/// used to lower it. The flag makes this happen once per payout.
		/// </summary>
		public virtual void UpdateMusicFreeSpinsPayingOutState()
		{
			if ( ( PhantomUtil.PhantomGetTimeMS() - m_fFreeSpinsMusicFadeInTimer ) > m_fFreeSpinsMusicFadeInDelay &&
				 m_bShouldDoFreeSpinMusicFadeIn )
			{
				m_bShouldDoFreeSpinMusicFadeIn = false;
				if ( m_pSampleFreeSpinMusic != null )
				{
					m_pSampleFreeSpinMusic.SetFade( 0.25f * 1000.0f, GetFreeSpinMusicVolumeDuringBangup(), 100 );
				}
			}
		}

		/// <summary>
		/// Resolves a finished spin: it computes the payouts, then starts a big win, a
		/// five-of-a-kind animation or a plain count-up, and announces the first winning line.
		/// </summary>
		public override void SetSlotToPayout( bool bDoPaylinePayouts,
											  bool bDoScatterPayouts,
											  bool bDoBonusOnlyPayouts )
		{
			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;

            // With anti-cheat on, the bet per line is compared against its tracked value, and the
            // result is recorded with the spin.
            if (SlotGame.CONFIG_AntiCheatEnabled)
            {
                valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
                slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
            }

            if ( bDoPaylinePayouts )
			{
				DoPaylinePayouts();
			}
			if ( bDoScatterPayouts )
			{
				SetScatterPayout();
			}

			bool bocousOkus = false;
			if ( bInstaSpinsEnabled == false )
			{
				// A big win is a total above 25 times the total bet. For example, 5 per line on 30
				// lines is a bet of 150, so wins above 3750 qualify.
				if ( GetTotalWinAmount() > 25L * m_iBetPerLine * m_iPaylinesBetCount &&
					 DoesGameUseBigWins() )
				{
					BigWinHelperMethod();
					pCoinSpray.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() );
				}
				else
				{
					// Only when there is no big win: the first payline with all five symbols
					// winning lets NeedToShowFiveOfAKind decide whether to play the animation.
					for( int i = 0; i < currentWinningLines.Size(); i++ )
					{
						if ( ( currentWinningLines[ i ].winningLineType == WinningLineTypes.PAYLINE ) && currentWinningLines[ i ].winningSymbolCount == 5 )
						{
							bocousOkus = NeedToShowFiveOfAKind();
							break;
						}
					}
				}

				if ( bocousOkus == false )
				{
					StartCountup();
				}
				else
				{
					// The animation path sets up the winning-line display like StartCountup, but
					// leaves the payout reporting and credit transfer to PostFiveOfAKind.
					StartFiveOfAKindAnim();
					m_eGameState = GameStates.SHOWING_FIVE_OF_A_KIND;
					m_iCurrentWinningLineIndex = 0;
					m_bShownAllWinningPaylines = false;
					m_bChangedPaylines = true;
					m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
					paylineRenderer.SetLastPaylineChangedTime();
					SetAllWinningSymbolsToAnimate();
					RestartSymbolAnimations();
					PlayWinningSymbolSound();

				}

				// Rewinds to the first winning line and broadcasts it. On the count-up path
				// StartCountup has already broadcast once, so listeners can receive the same line
				// twice.
				if ( GetTotalWinAmount() > 0 ||
					 currentWinningLines.Size() > 0 )
				{
					m_iCurrentWinningLineIndex = 0;
					SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine( currentWinningLines, m_iCurrentWinningLineIndex ) );
				}
			}
			else
			{
				// Insta-spins skip big wins, the five-of-a-kind animation and the winning-line
				// broadcast.
				StartCountup();
			}

		}
		/// <summary>
		/// Starts the big-win banner and sound and records its start time, so RenderGameOverlay can
		/// bring payout music back once GetBigWinSoundDuration has passed.
		/// </summary>
		public virtual void BigWinHelperMethod()
		{
			bShowingBigWin = true;
			bigWinSound.Play();
			bigWinTimer = PhantomUtil.PhantomGetTimeMS();
			bigWinSoundDone = false;
		}
		/// <summary>
		/// Volume the free-spin music is lowered to while a win counts up.
		/// </summary>
		public virtual int GetFreeSpinMusicVolumeDuringBangup()
		{
			return 50;
		}
		/// <summary>
		/// Reports the payout and queues the win as pending credits. It then enters SHOWING_PAYOUTS
		/// with line cycling, sounds and count-up when there is anything to show. Otherwise it
		/// stays in payouts during free spins, or returns to placing bets in the base game.
		/// </summary>
		public virtual void StartCountup()
		{
			if ( IsDoingFreeSpins &&
				 m_pSampleFreeSpinMusic != null )
			{
				// Free-spin music is lowered only when the spin has winning lines.
				if( currentWinningLines.Size() > 0 )
				{
					m_pSampleFreeSpinMusic.SetFade( 0.25f * 1000.0f, 100.0f, GetFreeSpinMusicVolumeDuringBangup() );
				}
			}

			SlotEventDispatcher.Broadcast( new SlotEventPayout( GetTotalWinAmount(),
														    GetTotalBetAmount(),
														    (int)m_eCurrentDenomination,
														    bDreamWorld,
														    IsDoingFreeSpins,
															PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed() ) );
			long winAmount = GetTotalWinAmount();
			m_i64CreditsToPayout += winAmount;

			if ( GetTotalWinAmount() > 0L )
			{
				HandleWinningSpin();
			}
			else if ( GetTotalWinAmount() == 0L )
			{
				HandleLosingSpin();
			}

			if ( IsDoingFreeSpins == false )
			{
				UpdateSessionStats( PaidForSpin() );
			}

			if ( m_i64CreditsToPayout > 0 ||
				 currentWinningLines.Size() > 0 )
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				m_iCurrentWinningLineIndex = 0;
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
				SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine( currentWinningLines, m_iCurrentWinningLineIndex ) );
				m_bShownAllWinningPaylines = false;
				m_bChangedPaylines = true;
				m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				paylineRenderer.SetLastPaylineChangedTime();
				
				if ( bInstaSpinsEnabled == false )
				{
					SetAllWinningSymbolsToAnimate();
					RestartSymbolAnimations();

					PlayWinningSymbolSound();
				}

				if ( m_i64CreditsToPayout > 0 )
				{
					if ( bInstaSpinsEnabled == false )
					{
						PlayPayingOutSound();
					}
					// During a big win the payout loop starts silent. RenderGameOverlay fades it
					// in after the big-win sound.
					if ( bShowingBigWin &&
						 DoesGameUseBigWins() )
					{
						payoutMusic.SetVolume( 0 );
					}
				}
			}
			else if (IsDoingFreeSpins)
			{
				// A losing free spin still passes through SHOWING_PAYOUTS, so
				// UpdateFreeSpinsPayingOutState moves it on after its wait.
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				m_bShownAllWinningPaylines = true;
			}
			else
			{
				m_eGameState = GameStates.PLACING_BETS;
				m_bShownAllWinningPaylines = true;
				
				CheckPayoutStatus();
			}
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();

			// Rolling credits run only for wins above 100, counted in the same units as
			// GetTotalWinAmount.
			if ( winAmount > 100 )
			{
				bShowingWinAnimation = true;
				bWinAnimFirstLoop = true;
				currentWinAnimFrame = 0;
			}
		}
		/// <summary>
		/// Steps the total bet up through fixed line counts, resetting the bet per line to the
		/// configured default. A current total under 5 gives 1 line, under 25 gives 5, under 100
		/// gives 20, and so on up to 50 lines under 250. At 250 or more nothing changes. For
		/// example, 10 lines at 2 is 20, which gives 5 lines.
		/// </summary>
		public virtual void HandleIncreaseBetButton( ButtonEvent e )
		{
			//Let's attempt to increase bet.
			long tempBet = m_iPaylinesBetCount * m_iBetPerLine;
			if ( tempBet < 5 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 1;
			}
			else if ( tempBet < 25 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 5;
			}
			else if ( tempBet < 100 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 20;
			}
			else if ( tempBet < 125 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 25;
			}
			else if ( tempBet < 150 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 30;
			}
			else if ( tempBet < 200 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 40;
			}
			else if ( tempBet < 250 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 50;
			}
			

			// The step can ask for more lines than the game has, for example 40 or 50 on a 30-line
			// game, so it is capped here.
			if ( m_iPaylinesBetCount > m_iNumberOfPaylines )
			{
				m_iPaylinesBetCount = m_iNumberOfPaylines;
			}
			//Swap up which lineSample to use.
			if ( m_iPaylinesBetCount < 10 )
			{
				// Line-count to sample mapping: 1 to 9 use index count - 1 and 10 to 30 do the
				// same, so 25 plays "line25". 40 uses index 9 ("line10"). 31 to 39 use count - 31,
				// so 35 plays "line05".
				m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 1 ];
			}
			else
			{
				if ( m_iPaylinesBetCount == 40)
				{
					m_pLineBetSound = lineSamples[ 9 ];
				}
				else if ( m_iPaylinesBetCount > 30 )
				{
					m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 30 - 1 ];
				}
				else
				{
					m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 1 ];
				}
			}

			m_pLineBetSound.Play();

			// Any bet change switches the spin button back to play.
			m_iMaxRepeatPlayState = 1;
		}
		/// <summary>
		/// Mirror of HandleIncreaseBetButton, stepping down. Over 200 gives 40 lines, over 150
		/// gives 30, and so on down to 1 line for totals over 5. At 5 or less nothing changes, but
		/// the line sound still plays.
		/// </summary>
		public virtual void HandleDecreaseBetButton( ButtonEvent e )
		{
			//Let's attempt to decrease bet.
			long tempBet = m_iPaylinesBetCount * m_iBetPerLine;
			if ( tempBet > 200 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 40;
			}
			else if ( tempBet > 150 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 30;
			}
			else if ( tempBet > 125 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 25;
			}
			else if ( tempBet > 100 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 20;
			}
			else if ( tempBet > 25 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 5;
			}
			else if ( tempBet > 5 )
			{
				m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 1;
			}

			//Swap up which lineSample to use.
			if ( m_iPaylinesBetCount < 10 )
			{
				m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 1 ];
			}
			else
			{
				if ( m_iPaylinesBetCount == 40)
				{
					m_pLineBetSound = lineSamples[ 9 ];
				}
				else if ( m_iPaylinesBetCount > 30 )
				{
					m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 30 - 1 ];
				}
				else
				{
					m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 1 ];
				}
			}

			m_pLineBetSound.Play();

			m_iMaxRepeatPlayState = 1;
		}
		public virtual void HandleMenuButton( ButtonEvent e )
		{
			FireAction( SlotActions.SHOW_PAYCHART );
			PlayMenuOpenSound();
		}
		/// <summary>
		/// Empty hook called after the menu opens the paycharts. Subclasses may add a sound.
		/// </summary>
		public virtual void PlayMenuOpenSound()
		{
		}
		/// <summary>
		/// Goes straight to the insert-money dialogue with no state check, unlike the
		/// SHOW_INSERT_MONEY action in FireAction.
		/// </summary>
		public virtual void HandleDenomButton( ButtonEvent e )
		{
			DoShowInsertMoney();
		}
		/// <summary>
		/// Leaves free-spin mode once the transition time has passed since the last state update:
		/// 3000 ms normally, 5 ms with insta-spins.
		/// </summary>
		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			float timeToWaitUntilTransitioningAway = GetTransitionOutOfFreeSpinsDuration();
			if ( bInstaSpinsEnabled )
			{
				timeToWaitUntilTransitioningAway = 5.0f;
			}
			
			// transitioning out
			if ( ( PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer ) > timeToWaitUntilTransitioningAway )
			{
				// Cleared through the property, so the highlighter drops its free-spin mode as
				// well.
				IsDoingFreeSpins = false;
				AdjustFreeSpinStats();

				SlotEventDispatcher.Broadcast( new SlotEventFreeSpinsEnded(	m_i64FreeSpinWinAmount, (int)m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID ) );
				
				ClearWinningLines();
				InitReelProbs();
				RestoreSavedReels();
				ClearFreeSpinWinOffset();
				
				//Cancel any pending award and stop the free spin music.
				m_i64CreditsToPayout = 0L;
				m_iWinAmount = 0L;
				StopFreeSpinMusic();
				m_bPaidOutThisSpin = false;
				// Called after the pending award and win meter are cleared, so the status check
				// sees nothing left to pay.
				CheckPayoutStatus();
			}
		}
		public override float GetTransitionOutOfFreeSpinsDuration()
		{
			return 3.0f * 1000.0f;
		}
		public override void UpdateSpinningReelsState()
		{
			base.UpdateSpinningReelsState();

			int i;
			bool isOneReelSpinning = false;
			// Scans every reel, because reels stop one after another and the message and music
			// should change only after the last one stops.
			for( i = 0; i < m_iNumberOfReels; i++ )
			{
				if ( slotReels[ i ].IsSpinning() )
				{
					isOneReelSpinning = true;
				}
			}

			if ( isOneReelSpinning == false )
			{
				SetMessageText( string.Empty, new PhantomColor( 1.0f, 1.0f, 1.0f, 1.0f ) );
				if ( spinMusic != null )
				{
					spinMusic.SetFadeOut( 100.0f );
				}
			}
		}
		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();
			
			for( int i = 0; i < m_iNumberOfReels; i++ )
			{
				// Set on every reel at the start of each spin.
				slotReels[ i ].bAlwaysAdjustWhenStopping = true;
			}

			if ( IsDoingFreeSpins == false &&
				 storyboardOn )
			{
				// Random.Range with ints excludes the maximum, so this picks index 0 to 8 when the
				// count is 9.
				spinMusic = reelSpinSamples[ UnityEngine.Random.Range( 0, m_iNumberOfReelSpinSamples ) ];
				spinMusic.Play();
			}

		}
		/// <summary>
		/// Default fade of 20 ms.
		/// </summary>
		public override void StopFreeSpinMusic()
		{
			StopFreeSpinMusic( 20.0f );
		}

		public void StopFreeSpinMusic( float duration )
		{
			if ( m_pSampleFreeSpinMusic != null )
			{
                if ( m_pSampleFreeSpinMusic.IsPlaying( 0 ) )
				{
                    // Fades only if the music is playing. The extra arguments are passed through
                    // to the sample's fade.
                    m_pSampleFreeSpinMusic.SetFadeOut( duration, 100.0f, 4 );
				}
			}
		}
		/// <summary>
		/// Chooses a payout-sound tier from the win measured in bets per line, moves it one step
		/// for high or low total bets, and clamps it to 1 to 19. The tier then sets the count-up
		/// pace (m_fFreeSpinsMusicFadeInDelay), the start delay, and the bang and stinger samples.
		/// </summary>
		public override void PlayPayingOutSound()
		{
			long winAmt = GetTotalWinAmount();
			// Win measured in units of bet per line. For example, a win of 300 at 5 per line is
			// 60, which is above 41 and gives tier 6.
			long multAmount = winAmt / m_iBetPerLine;
			int sampleIndex = 0;
            
		    if (multAmount > 10000000L) {
		    	sampleIndex = 19;
		    } else if (multAmount > 1500L) {
		    	sampleIndex = 18;
		    } else if (multAmount > 1250L) {
		    	sampleIndex = 17;
		    } else if (multAmount > 1000L) {
		    	sampleIndex = 16;
		    } else if (multAmount > 800L) {
		    	sampleIndex = 15;
		    } else if (multAmount > 520L) {
		      	sampleIndex = 14;
		    } else if (multAmount > 281L) {
		    	sampleIndex = 13;
		    } else if (multAmount > 241L) {
		    	sampleIndex = 12;
		    } else if (multAmount > 201L) {
		    	sampleIndex = 11;
		    } else if (multAmount > 161L) {
		    	sampleIndex = 10;
		    } else if (multAmount > 129L) {
		    	sampleIndex = 9;
		    } else if (multAmount > 97L) {
		    	sampleIndex = 8;
		    } else if (multAmount > 65L) {
		    	sampleIndex = 7;
		    } else if (multAmount > 41L) {
		    	sampleIndex = 6;
		    } else if (multAmount > 33L) {
		    	sampleIndex = 5;
		    } else if (multAmount > 25L) {
		    	sampleIndex = 4;
		    } else if (multAmount > 17L) {
		      	sampleIndex = 3;
		    } else if (multAmount > 9L) {
		      	sampleIndex = 2;
		    } else {
		    	sampleIndex = 1;
		    }

		    // A total bet above two thirds of the table maximum raises the tier by one, and one
		    // below a third lowers it. With 30 lines at 5 out of a maximum of 30 × 5, 150 is above
		    // 100, so tier 6 becomes 7.
		    if ((m_iBetPerLine * m_iPaylinesBetCount) > (m_iNumberOfPaylines * m_iMaxBetPerLine * (2.0f / 3.0f))) {
		    	sampleIndex++;
		    } else if ((m_iBetPerLine * m_iPaylinesBetCount) < (m_iNumberOfPaylines * m_iMaxBetPerLine * (1.0f / 3.0f))) {
		    	sampleIndex--;
		    }

		    // The top raw tier, 19, plus the raise gives 20, and the lowest, 1, minus one gives 0,
		    // so the result is clamped to 1 to 19.
		    if (sampleIndex <= 0) {
		    	sampleIndex = 1;
		    } else if (sampleIndex > 19) {
		    	sampleIndex = 19;
		    }

		    float delayMS = 0.0f;

		    switch (sampleIndex) {
		    case 1:
		    default:
			    // Fade delay per tier, in milliseconds. It also sets how long the paying-out
			    // states spread the count-up over: tiers 1 and 2 pay at once, tier 7 over 2400 ms,
			    // and tier 19 over 48000 ms.
			    m_fFreeSpinsMusicFadeInDelay = 0.0f;
			    break;
		    case 2:
			    m_fFreeSpinsMusicFadeInDelay = 0.0f;
			    break;
		    case 3:
			    m_fFreeSpinsMusicFadeInDelay = 450.0f;
			    break;
		    case 4:
			    m_fFreeSpinsMusicFadeInDelay = 900.0f;
			    break;
		    case 5:
			    m_fFreeSpinsMusicFadeInDelay = 1200.0f;
			    break;
		    case 6:
			    m_fFreeSpinsMusicFadeInDelay = 1500.0f;
			    break;
		    case 7:
			    m_fFreeSpinsMusicFadeInDelay = 2400.0f;
			    break;
		    case 8:
			    m_fFreeSpinsMusicFadeInDelay = 2800.0f;
			    break;
		    case 9:
			    m_fFreeSpinsMusicFadeInDelay = 3500.0f;
			    break;
		    case 10:
			    m_fFreeSpinsMusicFadeInDelay = 3700.0f;
			    break;
		    case 11:
			    m_fFreeSpinsMusicFadeInDelay = 5400.0f;
			    break;
		    case 12:
			    m_fFreeSpinsMusicFadeInDelay = 6800.0f;
			    break;
		    case 13:
			    m_fFreeSpinsMusicFadeInDelay = 9800.0f;
			    break;
		    case 14:
			    m_fFreeSpinsMusicFadeInDelay = 15500.0f;
			    break;
		    case 15:
			    m_fFreeSpinsMusicFadeInDelay = 22250.0f;
			    break;
		    case 16:
			    m_fFreeSpinsMusicFadeInDelay = 28000.0f;
			    break;
		    case 17:
			    m_fFreeSpinsMusicFadeInDelay = 34000.0f;
			    break;
		    case 18:
			    m_fFreeSpinsMusicFadeInDelay = 39500.0f;
			    break;
		    case 19:
			    m_fFreeSpinsMusicFadeInDelay = 48000.0f;
			    break;
		    }

		    switch (sampleIndex) {
		    case 1:
		    default:
			    // Start delay passed to payoutMusic.Start for the tier. Unlike the fade delays,
			    // these values do not grow steadily with the tier.
			    delayMS = 0;
			    break;
		    case 2:
			    delayMS = 0;
			    break;
		    case 3:
			    delayMS = 0;
			    break;
		    case 4:
			    delayMS = 300;
			    break;
		    case 5:
			    delayMS = 435;
			    break;
		    case 6:
			    delayMS = 735;
			    break;
		    case 7:
			    delayMS = 800;
			    break;
		    case 8:
			    delayMS = 400;
			    break;
		    case 9:
			    delayMS = 883;
			    break;
		    case 10:
			    delayMS = 932;
			    break;
		    case 11:
			    delayMS = 900;
			    break;
		    case 12:
			    delayMS = 850;
			    break;
		    case 13:
			    delayMS = 540;
			    break;
		    case 14:
			    delayMS = 780;
			    break;
		    case 15:
			    delayMS = 725;
			    break;
		    case 16:
			    delayMS = 535;
			    break;
		    case 17:
			    delayMS = 520;
			    break;
		    case 18:
			    delayMS = 500;
			    break;
		    case 19:
			    delayMS = 668;
			    break;
		    }

		    // Tiers above 3 add the matching stinger, which are the only entries with a loaded
		    // sound. Tier 7, for example, plays bang7 with stinger7.
		    if (sampleIndex > 3) {
		    	payoutMusic.Start( bangSamples[ sampleIndex - 1 ], stingerSamples[ sampleIndex - 1 ], delayMS );
		    }
		    else {
		    	payoutMusic.Start( bangSamples[ sampleIndex - 1 ], null, delayMS );
		    }

			// Baselines for the paced count-up: the free-spin total during free spins, otherwise
			// credits, plus the full win and the time now. Setting the fade-in flag schedules
			// UpdateMusicFreeSpinsPayingOutState.
			m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
			if ( IsDoingFreeSpins )
			{
				m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
			}
			else
			{
				m_iCreditCounterStartValue = m_iCredits;
			}
			m_iCreditCounterWinValue = GetTotalWinAmount();
			m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
			m_bShouldDoFreeSpinMusicFadeIn = true;
		}
		/// <summary>
		/// Stops the loop, as opposed to pausing it.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			StopCreditCounterLoop( false );
		}
		public override void StopCreditCounterLoop( bool bPauseCreditCounterLoop )
		{
			//Only stop if we are not pausing, pausing will do nothing.
	 		if ( !bPauseCreditCounterLoop )
	 		{
				// The loop keeps playing only in one case: free spins, still in SHOWING_PAYOUTS,
				// with nothing left to pay. Any other combination stops it. The coin spray stops
				// whenever this is not a pause.
				if ( ((!IsDoingFreeSpins || m_eGameState != GameStates.SHOWING_PAYOUTS || m_i64CreditsToPayout != 0) ))
				{
					payoutMusic.Stop();
				}
				pCoinSpray.QueueStopAnimation( PhantomUtil.PhantomGetTimeMS() );
			}
		}
		public override void DoShowPreviousPaychart()
		{
			// Paging back from the first chart wraps to the last, so index 0 becomes
			// m_iNumberOfPaycharts - 1.
			if (( --m_iCurrentPaychartIndex ) < 0 )
			{
				m_iCurrentPaychartIndex = m_iNumberOfPaycharts - 1;
			}
			m_pMenuPreviousButtonSound.Play();
			if ( m_pPaychartObject != null )
			{
				SlotEventDispatcher.Broadcast( new SlotEventRequestPayglassPreviousPageExternal() );
			}
		}
		/// <summary>
		/// When the paycharts are closed this opens them at chart 0. When they are open it pages
		/// forward, wrapping the last chart to 0. An external paychart object is told to page only
		/// when one exists.
		/// </summary>
		public override void DoShowNextPaychart()
		{
			if ( m_eRenderState != RenderStates.SHOWING_PAYCHARTS )
			{
				SlotEventDispatcher.Broadcast( new SlotEventShowPaycharts() );
				m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
				m_iCurrentPaychartIndex = 0;
				m_pMenuButtonSound.Play();
			}
			else
			{
				if ( ( ++m_iCurrentPaychartIndex ) >= m_iNumberOfPaycharts )
				{
					m_iCurrentPaychartIndex = 0;
				}
				m_pMenuNextButtonSound.Play();
				if ( m_pPaychartObject != null )
				{
					SlotEventDispatcher.Broadcast( new SlotEventRequestPayglassNextPageExternal() );
				}
			}
		}
		/// <summary>
		/// Closing always resets to chart 0, so the next opening starts from the first chart.
		/// </summary>
		public override void DoClosePaycharts()
		{
			SlotEventDispatcher.Broadcast( new SlotEventClosePaycharts() );
			m_eRenderState = RenderStates.SHOWING_REELS;
			m_iCurrentPaychartIndex = 0;
			m_pMenuExitButtonSound.Play();
		}

		/// <summary>
		/// Fixed back-to-front layer order, with the bonus round replacing all of it. Paycharts are
		/// drawn last, inside the optional help sub-region, and top pillars are drawn in every
		/// case.
		/// </summary>
		public override void Draw()
		{
			if ( m_eRenderState == RenderStates.SHOWING_BONUS )
			{
				RenderBonusRound();
			}
			else
			{
				if ( drawSlotInPaycharts == true ||
					 m_eRenderState != RenderStates.SHOWING_PAYCHARTS )
				{
				//Render Subordinate Layers.
				RenderReelPlateLayer();
				RenderCaseDenomination();
				RenderGameLogoAndInfoBanners();
				RenderSlotCaseButtons();
				RenderPreSymbolLayer();
				RenderSymbolsLayer();
				RenderSavedSymbolsLayer();
				RenderSymbolOverlayLayer();
				RenderPaylineLayer();
				RenderPaylineOverlayLayer();		
				RenderSymbolsSecondLayer();		
				RenderCreditAndBetInformation();
				RenderDashboardInformationText(); //Covers both paybox information and promotion and attract screen messages.
				RenderGameOverlay();
				}
				else if ( highlighter != null )
				{
					highlighter.Update();
				}

				if ( m_eRenderState == RenderStates.SHOWING_PAYCHARTS )
				{
					PhantomRect currentDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
					if ( useHelpScreenSubRegion )
					{
						DrawUtils.SetDrawRegion( helpScreenSubRegion );
					}
					RenderPaycharts();
					if ( useHelpScreenSubRegion )
					{
						DrawUtils.SetDrawRegion( currentDrawRegion );
					}
				}
			}

			RenderTopPillars();
		}
		/// <summary>
		/// Draws the payglass page for indexes 0 to 10. Any other index draws no page, but the
		/// button panel, any external paychart object and hover highlights are still drawn.
		/// </summary>
		public override void RenderPaycharts()
		{
			if ( useBaseClassFunctionality )
			{
				base.RenderPaycharts();
			}
			else
			{
				if ( m_iCurrentPaychartIndex == 0 )
				{
					payglass1Drawable.Draw( paychartDrawRect , null );
				}
				else if ( m_iCurrentPaychartIndex == 1 )
				{
					payglass2Drawable.Draw( paychartDrawRect, null );
				}
				else if ( m_iCurrentPaychartIndex == 2 )
				{
					payglass3Drawable.Draw( paychartDrawRect, null );
				}
				else if ( m_iCurrentPaychartIndex == 3 )
				{
					payglass4Drawable.Draw( paychartDrawRect, null );
				}
				else if ( m_iCurrentPaychartIndex == 4 )
				{
					payglass5Drawable.Draw( paychartDrawRect, null );
				}
				else if ( m_iCurrentPaychartIndex == 5 )
				{
					payglass6Drawable.Draw( paychartDrawRect, null );
				}
				else if ( m_iCurrentPaychartIndex == 6 )
				{
					payglass7Drawable.Draw( paychartDrawRect, null );
				}
				else if ( m_iCurrentPaychartIndex == 7 )
				{
					payglass8Drawable.Draw( paychartDrawRect, null );
				}
				else if ( m_iCurrentPaychartIndex == 8 )
				{
					payglass9Drawable.Draw( paychartDrawRect, null );
				}
				else if ( m_iCurrentPaychartIndex == 9 )
				{
					payglass10Drawable.Draw( paychartDrawRect, null );
				}
				else if ( m_iCurrentPaychartIndex == 10 )
				{
					payglass11Drawable.Draw( paychartDrawRect, null );
				}

				paychartPanel.Draw( paychartButtonPanelDrawRect, null );
				PhantomPoint mouseCoords = PhantomUtil.GetCurrentMouseCoord();

				if ( m_pPaychartObject != null )
				{
					m_pPaychartObject.Draw();
				}

				bool drawMouseHovers = false;
				// Hover images show only while mouse button 0 is held, unless hover highlights are
				// turned on in configuration. At most one shows, checked in prev, return, next
				// order.
				if ( Input.GetMouseButton( 0 ) || CONFIG_bUseHelpscreenButtonMouseOverHighlights )
				{
					drawMouseHovers = true;
				}

				if ( paychartPrevButtonMORect.Contains( mouseCoords ) &&
					 drawMouseHovers )
				{
					paychartPrevButton.Draw( paychartPrevButtonMODrawRect, null );
				}
				else if ( paychartReturnButtonMORect.Contains( mouseCoords ) && 
						  drawMouseHovers )
				{
					paychartReturnButton.Draw( paychartReturnButtonMODrawRect, null );
				}
				else if ( paychartNextButtonMORect.Contains( mouseCoords ) &&
						  drawMouseHovers )
				{
					paychartNextButton.Draw( paychartNextButtonMODrawRect, null );
				}
			}
		}
		/// <summary>
		/// Clears leftovers from the previous spin: hides the big win, stops coin spray, fades out
		/// lingering win sounds over 250 ms, and marks all lines as shown.
		/// </summary>
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();

			bShowingBigWin = false;
			pCoinSpray.QueueStopAnimation( PhantomUtil.PhantomGetTimeMS() );

			if ( m_pSampleWinningWild.IsPlaying() )
			{
				m_pSampleWinningWild.SetFadeOut( 0.25f * 1000.0f );
			}
			if ( m_pSampleWinningSymbol.IsPlaying() )
			{
				m_pSampleWinningSymbol.SetFadeOut( 0.25f * 1000.0f );
			}
			if ( bigWinSound.IsPlaying() )
			{
				bigWinSound.SetFadeOut( 0.25f * 1000.0f );
			}
			m_bShownAllWinningPaylines = true;
		}
		/// <summary>
		/// Fades the free-spin music back in over 1 second if it has stopped or is fading. If no
		/// free-spin sample exists, it starts the music instead.
		/// </summary>
		public virtual void ContinueFreeSpinMusic()
		{
			if ( m_pSampleFreeSpinMusic != null )
			{
				if ( m_pSampleFreeSpinMusic.IsPlaying() == false ||
					 m_pSampleFreeSpinMusic.IsFading() )
				{
					m_pSampleFreeSpinMusic.SetFadeIn( 1.0f * 1000.0f, 100, 2 );
				}
			}
			else
			{
				StartFreeSpinMusic();
			}
		}
		/// <summary>
		/// Any reel landing ends the anticipation effect, whichever reel it was shown on.
		/// </summary>
		public override void HandleReelLandedEvent( int reel, int row )
		{
			//Call base.
			base.HandleReelLandedEvent( reel, row );
			//Kill Anticipation effects here.
			anticipationAnimatingTileMap.StopAnimating();
			bDoingAnticipation = false;
		}

		protected virtual void KillReelAnticipation()
		{
			anticipationAnimatingTileMap.StopAnimating();
		}

		/// <summary>
		/// Ignored during a skill stop. Otherwise it shows the effect on the given reel and fades
		/// the spin music out over 100 ms so the anticipation sound stands out.
		/// </summary>
		public virtual void DoReelAnticipation( int reel )
		{
			if ( m_bDoingSkillStop == false )
			{
				anticipationSound.Play();
				bDoingAnticipation = true;
				anticipationReel = reel;
				anticipationAnimatingTileMap.StartAnimating();
				if (spinMusic != null) {
					spinMusic.SetFadeOut(100);
				}
			}
		}
		/// <summary>
		/// The anticipation effect is cleared only when the skill stop is allowed. The base skill
		/// stop is called either way.
		/// </summary>
		public override void DoSkillStop()
		{
			if ( OkayToDoSkillStop() )
			{
				KillReelAnticipation();
				bDoingAnticipation = false;
			}
			base.DoSkillStop();
		}
		public override void RenderSymbolsLayer()
		{
			RenderSymbolsLayer( false );
		}
		/// <summary>
		/// Draws six positions per reel, skipping invisible symbols and reels whose fade state is
		/// NO_FADE. Animating symbols in the visible rows are drawn by RenderSymbolAnimation unless
		/// they belong to the second layer. All others are drawn static inside the reel clip rect.
		/// </summary>
		public override void RenderSymbolsLayer( bool bIsOverSymbolOverlayLayer )
		{
			int i = 0;
			int j = 0;
			float iconCenterX 		= 0.0f;
			float iconCenterY 		= 0.0f;
			RenderTransform modifier = new RenderTransform();

			for( i = 0; i < m_iNumberOfReels; i++ )
			{
				for( j = 0; j < 6; j++ )
				{
					if ( slotReels[ i ].iFadeState == ReelFadeStates.NO_FADE || 
					     slotReels[ i ].slotSymbolAnimStates[ j ] == SymbolAnimStates.INVISIBLE )
					{
						continue;
					}

					if ( slotReels[ i ].iFadeState == ReelFadeStates.FADE_IN )
					{
						// Fade-in alpha is elapsed / length: 100 ms into a 400 ms fade gives 0.25.
						// Fade-out gives 1 minus that (0.75), and both are clamped to 0 to 1
						// below.
						modifier.color.a = ( PhantomUtil.PhantomGetTimeMS() - slotReels[ i ].fFadeTimer ) / slotReels[ i ].fFadeLength;
					}
					else if ( slotReels[ i ].iFadeState == ReelFadeStates.FADE_OUT )
					{
						modifier.color.a = 1.0f - ( PhantomUtil.PhantomGetTimeMS() - slotReels[ i ].fFadeTimer ) / slotReels[ i ].fFadeLength;
					}
					else
					{
						modifier.color.a = 1.0f;
					}
					if ( modifier.color.a > 1.0f )
					{
						modifier.color.a = 1.0f;
					}
					else if ( modifier.color.a < 0.0f )
					{
						modifier.color.a = 0.0f;
					}

					PhantomPoint midPoint = SlotUtilityFunctions.GetSymbolMidPosition( i, j, m_eSlotType );
					iconCenterX 					= midPoint.x;
					iconCenterY 					= midPoint.y + slotReels[ i ].fCurrentYOffset;
					// Positions 1 up to the row count are the visible rows. Animations are played
					// only there, and the other positions are drawn static.
					if ( slotReels[ i ].slotSymbolAnimStates[ j ] == SymbolAnimStates.ANIMATING &&
						 j >= 1 && 
						 j <= SlotUtilityFunctions.GetSlotRowCount( m_eSlotType ) )
					{
						if ( SymbolAnimatesOnSecondLayer( slotReels[ i ].slotSymbolTypes[ j ] ) == false )
						{
							RenderSymbolAnimation( slotReels[i].slotSymbolTypes[j], i, j );
						}
					}
					else
					{
						// The clip rect is set and unset around each symbol, so the rows above and
						// below the window are cut off as they scroll.
						DrawUtils.SetClipRect( SlotUtilityFunctions.GetSlotReelsClipRect( m_eSlotType ) );
						animatingSymbols[ slotReels[ i ].slotSymbolTypes[ j ] ].DrawMid( iconCenterX, iconCenterY, false, modifier );
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}
		/// <summary>
		/// Second pass, called by Draw after the payline layers: it animates only the symbols that
		/// SymbolAnimatesOnSecondLayer marks, so they appear above paylines and payboxes. Fade
		/// alpha is computed as in RenderSymbolsLayer.
		/// </summary>
		public virtual void RenderSymbolsSecondLayer()
		{
			int i = 0;
			int j = 0;
			RenderTransform modifier = new RenderTransform();

			for( i = 0; i < m_iNumberOfReels; i++ )
			{
				for( j = 0; j < 6; j++ )
				{
					if ( slotReels[ i ].iFadeState == ReelFadeStates.NO_FADE || 
					     slotReels[ i ].slotSymbolAnimStates[ j ] == SymbolAnimStates.INVISIBLE )
					{
						continue;
					}

					if ( slotReels[ i ].iFadeState == ReelFadeStates.FADE_IN )
					{
						modifier.color.a = ( PhantomUtil.PhantomGetTimeMS() - slotReels[ i ].fFadeTimer ) / slotReels[ i ].fFadeLength;
					}
					else if ( slotReels[ i ].iFadeState == ReelFadeStates.FADE_OUT )
					{
						modifier.color.a = 1.0f - ( PhantomUtil.PhantomGetTimeMS() - slotReels[ i ].fFadeTimer ) / slotReels[ i ].fFadeLength;
					}
					else
					{
						modifier.color.a = 1.0f;
					}
					if ( modifier.color.a > 1.0f )
					{
						modifier.color.a = 1.0f;
					}
					else if ( modifier.color.a < 0.0f )
					{
						modifier.color.a = 0.0f;
					}


					if ( slotReels[ i ].slotSymbolAnimStates[ j ] == SymbolAnimStates.ANIMATING && 
						 j >= 1 && 
						 j <= SlotUtilityFunctions.GetSlotRowCount( m_eSlotType )  )
					{
						if ( SymbolAnimatesOnSecondLayer( slotReels[ i ].slotSymbolTypes[ j ] ) == false )
						{
							continue;
						}
						else
						{
							RenderSymbolAnimation( slotReels[ i ].slotSymbolTypes[ j ], i, j );
						}
					}
				}
			}
		}
		public override void DoBetOnePayline()
		{
			base.DoBetOnePayline();
			// Switches to the play button and plays the line-count sound with the mapping
			// explained in HandleIncreaseBetButton.
			m_iMaxRepeatPlayState = 1;

			//Swap up which lineSample to use.
			if ( m_iPaylinesBetCount < 10 )
			{
				m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 1 ];
			}
			else
			{
				if ( m_iPaylinesBetCount == 40)
				{
					m_pLineBetSound = lineSamples[ 9 ];
				}
				else if ( m_iPaylinesBetCount > 30 )
				{
					m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 30 - 1 ];
				}
				else
				{
					m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 1 ];
				}
			}
			m_pLineBetSound.Play();
		}
		
		public override void DoBetOneLessPayline ()
		{
			base.DoBetOneLessPayline();
			m_iMaxRepeatPlayState = 1;
			
			//Swap up which lineSample to use.
			if ( m_iPaylinesBetCount < 10 )
			{
				m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 1 ];
			}
			else
			{
				if ( m_iPaylinesBetCount == 40 )
				{
					m_pLineBetSound = lineSamples[ 9 ];
				}
				else if ( m_iPaylinesBetCount > 30 )
				{
					m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 30 - 1 ];
				}
				else
				{
					m_pLineBetSound = lineSamples[ m_iPaylinesBetCount - 1 ];
				}
			}
			m_pLineBetSound.Play();
		}
		public override void DoBetOneCredit()
		{
			base.DoBetOneCredit();
			// The index is read after the base call, so the sound reflects the new bet per line.
			int index = GetBetPerLineRestrictedIndex(  );

			m_iMaxRepeatPlayState = 1;

			if ( FiveReelSlotGame.CONFIG_playBetChangeSamples )
			{
				m_pBetPerLineSound = linemechSamples[ index ];
				m_pBetPerLineSound.Play();
			}
		}
		public override void DoBetOneLessCredit()
		{
			base.DoBetOneLessCredit();
			int index = GetBetPerLineRestrictedIndex(  );

			m_iMaxRepeatPlayState = 1;

			if ( FiveReelSlotGame.CONFIG_playBetChangeSamples )
			{
				m_pBetPerLineSound = linemechSamples[ index];
				m_pBetPerLineSound.Play();
			}
		}
		public override void SetAllWinningSymbolsToAnimate()
		{
			// Insta-spins skip symbol animation entirely.
			if(bInstaSpinsEnabled)
			{
				return;
			}

			// All symbols go idle first, so only the current winning line's symbols animate.
			SetAllSymbolsState( SymbolStates.IDLE );
			if ( m_iCurrentWinningLineIndex >= 0 &&
				 m_iCurrentWinningLineIndex < currentWinningLines.Size() )
			{
				int i;
				int paylineIndex;
				SlotSymbolPosition currentSymbolPosition;
				WinningLineInfo currentWinningLine = currentWinningLines[ m_iCurrentWinningLineIndex ];

				if ( currentWinningLine.winningLineType == WinningLineTypes.PAYLINE )
				{
					for( i = 0; i < currentWinningLine.winningSymbolCount; i++ )
					{
						// For a payline win, reel i uses the payline shape's row on that reel.
						// Only the first winningSymbolCount reels are checked, and a symbol
						// animates if it is a winning type or the wild.
						paylineIndex = SlotUtilityFunctions.GetPaylineShape( currentWinningLine.paylineIndex, m_eSlotType ).paylineIndexes[ i ];
						if ( currentWinningLine.IsWinningSymbolType( slotReels[ i ].GetReelSymbol( paylineIndex ) ) ||
							 slotReels[ i ].GetReelSymbol( paylineIndex ) == GetWildSymbol() )
						{
							slotReels[ i ].SetSymbolToAnimate( paylineIndex);
						}
					}
				}
				else if ( currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS )
				{
					for( i = 0; i < currentWinningLine.symbolsOfInterest.Size(); i++ )
					{
						currentSymbolPosition = currentWinningLine.symbolsOfInterest[ i ];
						// Specific-symbol wins animate exactly the recorded positions, in any reel
						// order.
						slotReels[ currentSymbolPosition.reel ].SetSymbolToAnimate( currentSymbolPosition.row );
					}
				}
			}
		}

		/// <summary>
		/// Moves to the next winning line, wrapping to 0 and marking all lines shown after the last
		/// one. Win sounds are stopped and replayed only while lines remain unshown, so the wrap
		/// does not replay them.
		/// </summary>
		public override void AdvanceWinningLines()
		{
			int oldWinningLineIndex = m_iCurrentWinningLineIndex;

			if ( ( ++m_iCurrentWinningLineIndex ) >= currentWinningLines.Size() )
			{
				m_iCurrentWinningLineIndex = 0;
				m_bShownAllWinningPaylines = true;
			}
			if ( m_iCurrentWinningLineIndex != oldWinningLineIndex )
			{
				m_bChangedPaylines = true;
			}
			paylineRenderer.SetLastPaylineChangedTime();
			SetAllWinningSymbolsToAnimate();
			RestartSymbolAnimations();
			m_pSampleWinningSymbol.Stop();
			m_pSampleWinningWild.Stop();
			if ( !m_bShownAllWinningPaylines )
			{
				PlayWinningSymbolSound();
			}
		}

		/// <summary>
		/// During payouts this cycles winning lines every m_fPaylineCycleRate ms. It holds the
		/// current line while any non-looping symbol animation is still running. With no winning
		/// lines it only marks them all shown.
		/// </summary>
		public override void UpdatePaylineLayer()
		{
			if ( m_eGameState == GameStates.SHOWING_PAYOUTS ||
				 m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
			{
				if ( currentWinningLines.Size() < 1 )
				{
					m_bShownAllWinningPaylines = true;
					return;
				}

				//check if the non-looping wild card animation are still animating
				bool bStillOneShotAnimating = false;
				for( int i = 0; i < m_iNumberOfReels; i++ )
				{
					for( int j = 0; j < 6; j++ )
					{
						if ( slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING &&
							 animatingSymbols[ GetSymbolImageIndex( i, j ) ].Loops() == false && 
							 animatingSymbols[ GetSymbolImageIndex( i, j )].IsAnimating() )
						{
							bStillOneShotAnimating = true;
							// This break leaves only the inner loop. The outer loop keeps
							// scanning, which does not change the result.
							break;
						}
					}
				}
				
				//even if the payline cycle rate is 0 we don't want to move on to the next payline
				//until the cycling animations finish
				if ( ( bStillOneShotAnimating == false ) && 
					 ( PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > m_fPaylineCycleRate ) )
				{
					AdvanceWinningLines();
					m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
					SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine( currentWinningLines, m_iCurrentWinningLineIndex ) );
				}
			}
		}
		public override void PlayWinningSymbolSound()
		{
			base.PlayWinningSymbolSound();
		}
		/// <summary>
		/// Pays out everything pending at once: stops win sounds, the counter loop and the big-win
		/// sound, and restores free-spin music. During free spins the amount goes to the free-spin
		/// total instead of credits. With nothing pending it checks payout status instead.
		/// </summary>
		public override void AwardRemainingCredits()
		{
			m_pSampleWinningSymbol.Stop();
			m_pSampleWinningWild.Stop();
			
			StopCreditCounterLoop();
			if ( bigWinSound.IsPlaying() )
			{
				bigWinSound.SetFadeOut( 100.0f );
			}
			if ( IsDoingFreeSpins )
			{
				// Cleared so the scheduled free-spin music fade-in does not run again after the
				// direct restore below.
				m_bShouldDoFreeSpinMusicFadeIn 		= false;
				ContinueFreeSpinMusic();
				if ( m_pSampleFreeSpinMusic != null )
				{
					m_pSampleFreeSpinMusic.SetFade( 0.25f * 1000.0f, GetFreeSpinMusicVolumeDuringBangup(), 100 );
				}
			}

			if ( m_i64CreditsToPayout > 0 )
			{
				if ( IsDoingFreeSpins )
				{
					m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
					m_bShownAllWinningPaylines = true;
				}
				else
				{
					m_iCredits 				    += m_i64CreditsToPayout;
				}
				m_iWinAmount 					+= m_i64CreditsToPayout;
				m_i64CreditsToPayout 			= 0L;
				m_bShownAllWinningPaylines 		= true;
			}
			else 
			{
				CheckPayoutStatus();
			}
		}
		/// <summary>
		/// Random stop delay: 60% get 125 ms, 30% a whole number from 125 to 200 (int Range
		/// excludes 201), and 10% get 200. A slow-down adds 1500 ms and reel 0 adds 1000 ms, so
		/// reel 0 slowing down from 125 takes 2625 ms.
		/// </summary>
		public override float GetReelSpinDuration( int reel )
		{
			float spinDuration = 0.0f;
			int randNum = UnityEngine.Random.Range( 0, 100 );
			if ( randNum < 60 )
			{
				spinDuration = 125.0f;
			}
			else if ( randNum < 90 )
			{
				spinDuration = UnityEngine.Random.Range( 125, 201 );
			}
			else
			{
				spinDuration = 200.0f;
			}

			if ( slotReels[ reel ].bDoingReelSlowDown )
			{
				spinDuration += 1500.0f;
			}
			if(reel==0)
			{
				spinDuration+=1000.0f;
			}
			return spinDuration;
		}
		public override void UpdateGameObjects()
		{
			int i = 0;
			for( i = 0; i < m_iNumberOfReels; i++ )
			{
				// Reels and saved reels are each checked for null, so a missing entry on either
				// side is skipped.
				if ( slotReels[ i ] != null )
				{
					slotReels[ i ].Update();
				}
				if ( m_SavedReels[ i ] != null )
				{
					m_SavedReels[ i ].Update();
				}
			}

			// Stop permissions are refreshed after the reels update, so a reel that finished this
			// frame lets the next one stop straight away.
			UpdateOKToStopSpinningReels();

			for( i = 0; i < animatingSymbolCount; i++ )
			{
				animatingSymbols[ i ].Update();
			}
		}

		/// <summary>
		/// Reels may stop only in order: reel 0 always may, and each later reel once the reel
		/// before it is done spinning.
		/// </summary>
		public virtual void UpdateOKToStopSpinningReels()
		{
			slotReels[ 0 ].SetOKToStopSpinning( true );
			for( int i = 0; i < ( m_iNumberOfReels - 1 ); i++ )
			{
				if( slotReels[ i ].IsDoneSpinning() )
				{
					slotReels[ i + 1 ].SetOKToStopSpinning( true );
				}
			}
		}

		/// <summary>
		/// Works out the win of the reels as they stand and keeps it as an offset that UpdateGame
		/// adds to the free-spin win shown on the dashboard. Winning lines are cleared before and
		/// after, so the calculation leaves none behind. A zero win leaves any earlier offset
		/// untouched.
		/// </summary>
		public virtual void SetFreeSpinWinOffset()
		{
			ClearWinningLines();
			DoPaylinePayouts();
			SetScatterPayout();
			if ( GetTotalWinAmount() > 0L )
			{
				iFreeSpinWinOffset = GetTotalWinAmount();
				bHasFreeSpinWinOffset = true;
			}
			ClearWinningLines();
		}

		public virtual void ClearFreeSpinWinOffset()
		{
			iFreeSpinWinOffset = 0L;
			bHasFreeSpinWinOffset = false;
		}
		public override int GetMultiplierForPayout()
		{
			// No multiplier is applied to payouts here.
			return 1;
		}
		public override void DoShowInsertMoney()
		{
			base.DoShowInsertMoney();
			// Hides any big-win banner so it does not show over the insert-money dialogue.
			bShowingBigWin = false;
		}
		
		/// <summary>
		/// Visibility changes apply only while dashboard buttons are shown. Otherwise the event is
		/// ignored.
		/// </summary>
		public override void HandleChangeDenomButtonState ( SlotEvent e )
		{
			if ( CONFIG_ShowRetailDashboardButtons )
			{
				pm.SetVisible( ((SlotEventChangeDenomButtonState)e).visible);
			}
		}
		/// <summary>
		/// Updates the slot, then sends the dashboard snapshot every call. The win shown is the
		/// free-spin total, plus the stored offset when one is set, during free spins, and
		/// otherwise the current win. Buttons count as usable only while input is unlocked and the
		/// reels are shown.
		/// </summary>
		public override void UpdateGame()
		{
			UpdateSlot();

			if ( bHasFreeSpinWinOffset )
			{
				SlotEventDispatcher.Broadcast( new SlotEventDashInfo( m_iPaylinesBetCount, m_iBetPerLine, GetTotalBetAmount(), m_iCredits, ( IsDoingFreeSpins ? m_i64FreeSpinWinAmount + iFreeSpinWinOffset : m_iWinAmount ), m_iNumberOfFreeSpins, !bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS, m_eRenderState == RenderStates.SHOWING_REELS, false, m_strEncouragementText, !m_bDoingSkillStop, !bInputDisabled && this.OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS, m_eGameState == GameStates.SPINNING_REELS, m_iNumberOfPaylines, false ) );
			}
			else
			{
				SlotEventDispatcher.Broadcast( new SlotEventDashInfo( m_iPaylinesBetCount, m_iBetPerLine, GetTotalBetAmount(), m_iCredits, ( IsDoingFreeSpins ? m_i64FreeSpinWinAmount : m_iWinAmount ), m_iNumberOfFreeSpins, !bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS, m_eRenderState == RenderStates.SHOWING_REELS, false, m_strEncouragementText, !m_bDoingSkillStop, !bInputDisabled && this.OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS, m_eGameState == GameStates.SPINNING_REELS, m_iNumberOfPaylines, false ) );
			}
		}
		
		public override void OnApplicationFocus( bool focus )
		{
			base.OnApplicationFocus( focus );

			//Re-render the highlighter to prevent flicker.
			if ( Application.platform == RuntimePlatform.Android && 
				 focus == true &&
				 highlighter != null )
			{
				highlighter.OnApplicationFocus();
			}
		}
		
		public virtual void HandleCreditsOrCashButtonEvent( ButtonEvent e )
		{
			// Reuses the bet-one-less-credit check as the gate, so the display can switch between
			// cash and credits only when that action would be allowed.
			if ( OkToFireBetOneLessCredit() )
			{
				ShowAsCash = !ShowAsCash;
			}
		}

		/// <summary>
		/// This game always plays the winning-wild sounds.
		/// </summary>
		public override bool DoesGamePlayWinningWildSounds()
		{
			return true;
		}

		/// <summary>
		/// Hook checked by SetSlotToPayout, RenderGameOverlay and StartCountup. Returning false
		/// turns off the big-win banner, coin spray and music hand-off.
		/// </summary>
		public virtual bool DoesGameUseBigWins()
		{
			return true;
		}
	};
}
