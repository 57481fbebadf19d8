/*
 * Adds a five-reel deluxe presentation on top of HydraGPlusSlotGame: it loads three extra asset
 * maps, builds overlay sprites, and runs the free-spin entry, retrigger and exit sequences as
 * timed sprite actions. One invisible control sprite, pControlSprite_ReelScaling, carries the reel
 * scale, x-scale and position. UpdateControlSprite copies it each frame into rt_ControlSprite, the
 * reel frame and the tally sprites, and the same object is handed to the payline renderers and the
 * celebration manager. Multi-step sequences queue fades and moves from the current time, then poll
 * dummy-timer sprites with ActionsComplete and advance the int state
 * m_eHydraGPlusDeluxeSubGameState. Reel set 0 is activated for normal spins and reel set 1 for
 * free spins, and their visibility is swapped while the control sprite's x-scale is at 0.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{

	/// <summary>
	/// Abstract deluxe layer that concrete games extend. The empty Play/Stop loop hooks and the
	/// virtual Do* steps are the points where a subclass changes the free-spin sequences.
	/// </summary>
	public abstract class HydraGPlusDeluxeSlotGame: HydraGPlusSlotGame
	{
		/// <summary>
		/// Timer-only sprite that is never drawn but is updated in RenderGameOverlay.
		/// DoClickToStartInitial queues a dummy action on it, and UpdateFSClickToContinue does
		/// nothing until those actions complete.
		/// </summary>
		protected PhantomSprite pSprite_ClickToContinueDummy = new PhantomSprite();
		
		/// <summary>
		/// Filled by InitAssetBundles. The sprite, font, sound and coordinate lookups below read
		/// these maps, so they are null until that call has run.
		/// </summary>
		protected HydraGPlusDeluxeAssetMap assetMap_GPlusDeluxe;
		protected HydraGPlusDeluxeSoundAssetMap assetMap_GPlusDeluxeSounds;
		protected HydraGPlusDeluxeBrandAssetMap assetMap_GPlusDeluxeBrand;
		
		protected PhantomSprite pSprite_ReelFrame;
		/// <summary>
		/// One hit sprite per reel, indexed by reel ID and sized from iNumberOfReels in
		/// InitPhantomSprites.
		/// </summary>
		protected PhantomSprite[] pSprites_AnticipationHit;
		/// <summary>
		/// Created along with the object, so payline renderers built through GetPaylineRenderer can
		/// hold it before InitPhantomSprites positions it. It is never drawn. Its scale, x/y scale
		/// and mid position form the shared reel transform that UpdateControlSprite copies out.
		/// </summary>
		protected PhantomSprite pControlSprite_ReelScaling = new PhantomSprite();
		protected PhantomSprite pSprite_ClickToContinue;
		protected PhantomSprite pSprite_Retrigger;
		protected PhantomSprite pSprite_RetriggerGlow;
		
		protected PhantomSprite pSprite_FreeSpinsRetriggerFont;
		protected PhantomSprite pSprite_FreeSpinsAwardedFont;
		protected PhantomSprite pSprite_FreeSpinsAwarded;
		protected PhantomSprite pSprite_TallyFont;
		protected PhantomSprite pSprite_TallyPanel;
		/// <summary>
		/// Main step timer for the free-spin entry and exit sequences. It is ticked in
		/// RenderGameOverlay and polled with ActionsComplete.
		/// </summary>
		protected PhantomSprite pSprite_GPlusDeluxeDummyTimer = new PhantomSprite();
		
		/// <summary>
		/// Holds eGPlusDeluxeFreeSpinClickToContinueState values as an int. Both the
		/// click-to-continue and transition-out state machines use it, and each leaves it at
		/// SHOW_PRESS_TO_START when it finishes.
		/// </summary>
		protected int m_eHydraGPlusDeluxeSubGameState;
		
		protected HydraGPlusDeluxeSlotGame() : base()
		{
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			//number of reels
			this.iNumberOfReels = 5;
		}


		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// Bundles are looked up by exact key, and a missing key makes the Dictionary indexer
			// throw KeyNotFoundException.
			this.assetMap_GPlusDeluxe = new HydraGPlusDeluxeAssetMap(pLoadedBundles["HydraGPlusDeluxe.unity3d"], stageWidth, stageHeight);
			this.assetMap_GPlusDeluxeSounds = new HydraGPlusDeluxeSoundAssetMap(pLoadedBundles["HydraGPlusDeluxeSounds.unity3d"], stageWidth, stageHeight);
			
			// The static CONFIG_UsingBrandedGraphics chooses which bundle backs the brand map, so
			// it has to be set before this call. Dispose sets it back to true.
			this.assetMap_GPlusDeluxeBrand =
				new HydraGPlusDeluxeBrandAssetMap(
					CONFIG_UsingBrandedGraphics ? 
						pLoadedBundles["HydraGPlusDeluxeBranded.unity3d"] as PhantomAssetBundle : 
						pLoadedBundles["HydraGPlusDeluxeUnbranded.unity3d"] as PhantomAssetBundle, 
					false);
				
		}
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// Reads the asset maps and iNumberOfReels, so InitAssetBundles and
			// InitPreAssetVariables must have run first. Every sprite created here except the reel
			// frame starts at fade 0 and is shown later by queued fades.
			int i = 0;
			this.pSprite_ReelFrame = new PhantomSprite();
			this.pSprite_ReelFrame.CreateFromPhantomTexture(this.assetMap_GPlusDeluxeBrand.pTexture_ReelFrame);
			this.pSprite_ReelFrame.SetFadeLevel(1f);
			// This starting point is overwritten each frame by UpdateControlSprite, which moves
			// the frame to the control sprite's mid position.
			this.pSprite_ReelFrame.SetMidPosition(this.GetRectForAllReels(this.GetAppropriateReelSet()).Center());

			this.pSprites_AnticipationHit = new PhantomSprite[this.iNumberOfReels];

			for (i = 0; i < this.iNumberOfReels; ++i)
			{
				this.pSprites_AnticipationHit[i] = new PhantomSprite();
				this.pSprites_AnticipationHit[i].CreateFromPhantomTexture(this.assetMap_GPlusDeluxe.pTexture_AnticipationHit);
				// Hidden until PlayAnticipationHit moves it over a landing reel and fades it in.
				this.pSprites_AnticipationHit[i].SetFadeLevel(0f);
				this.pSprites_AnticipationHit[i].SetXScale(this.GetAnticipationXScale());
				this.pSprites_AnticipationHit[i].SetYScale(this.GetAnticipationYScale());
			}

			this.pSprite_Retrigger = new PhantomSprite();
			// The retrigger label and its glow stay at fade 0 until InitFSRetrigger queues their
			// fades.
			this.pSprite_Retrigger.CreateFromPhantomTexture(this.assetMap_GPlusDeluxeBrand.pTexture_MoreSpinsAwarded);
			this.pSprite_Retrigger.SetFadeLevel(0f);
			this.pSprite_Retrigger.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.MORE_SPINS_LABEL));

			this.pSprite_RetriggerGlow = new PhantomSprite();
			this.pSprite_RetriggerGlow.CreateFromPhantomTexture(this.assetMap_GPlusDeluxe.pTexture_MoreSpinsFX);
			this.pSprite_RetriggerGlow.SetFadeLevel(0f);
			this.pSprite_RetriggerGlow.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.MORE_SPINS_FX));
			
			this.pSprite_FreeSpinsRetriggerFont = new PhantomSprite();
			// Text sprites start empty. Their text is set just before the sequence that fades them
			// in.
			this.pSprite_FreeSpinsRetriggerFont.CreateFromText(string.Empty, this.assetMap_GPlusDeluxeBrand.pFont_GPlusDeluxeRetriggerFont);
			this.pSprite_FreeSpinsRetriggerFont.SetFadeLevel(0f);
			this.pSprite_FreeSpinsRetriggerFont.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.MORE_SPINS_FONT));

			this.pSprite_FreeSpinsAwardedFont = new PhantomSprite();
			this.pSprite_FreeSpinsAwardedFont.CreateFromText(string.Empty, this.assetMap_GPlusDeluxeBrand.pFont_GPlusDeluxeBigWinFont);
			this.pSprite_FreeSpinsAwardedFont.SetFadeLevel(0f);
			this.pSprite_FreeSpinsAwardedFont.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.FREE_SPINS_AWARDED_FONT));
			
			this.pSprite_FreeSpinsAwarded = new PhantomSprite();
			this.pSprite_FreeSpinsAwarded.CreateFromPhantomTexture(this.assetMap_GPlusDeluxeBrand.pTexture_FreeSpinsAwarded);
			this.pSprite_FreeSpinsAwarded.SetFadeLevel(0f);
			this.pSprite_FreeSpinsAwarded.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.FREE_SPINS_AWARDED_LABEL));

			this.pSprite_ClickToContinue = new PhantomSprite();
			this.pSprite_ClickToContinue.CreateFromAnimatingTileMap(this.assetMap_GPlusDeluxeBrand.pAnim_StartButton);
			this.pSprite_ClickToContinue.SetFadeLevel(0f);
			this.pSprite_ClickToContinue.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.START_FS_BUTTON));
			// The start-button animation is queued to start at once. The sprite is ticked every
			// overlay frame even at fade 0.
			this.pSprite_ClickToContinue.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

			// The BASE_BACKGROUND midpoint is the control sprite's resting place. ScaleDownReels
			// moves away from it and ScaleUpReels returns to it.
			this.pControlSprite_ReelScaling.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.BASE_BACKGROUND));

			// Each reel set's renderer is cast to HydraGPlusDeluxePaylineRenderer and given the
			// shared control sprite. A renderer of another type makes the cast yield null and the
			// call throw NullReferenceException.
			foreach (HydraReelSet rReelSet in this.pListReelSets)
			{
				((rReelSet.GetPaylineRenderer()) as HydraGPlusDeluxePaylineRenderer).SetScaleSprite(this.pControlSprite_ReelScaling);
			}

			this.pSprite_TallyFont = new PhantomSprite();
			this.pSprite_TallyFont.CreateFromText(string.Empty, this.assetMap_GPlusDeluxe.pFont_GPlusDeluxeTallyFont);
			this.pSprite_TallyFont.SetFadeLevel(0f);
			this.pSprite_TallyFont.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.TALLY_BOARD_FONT));
			// Limits the tally text to the width of its TALLY_BOARD_FONT layout rect.
			this.pSprite_TallyFont.SetDrawWithinWidth(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.TALLY_BOARD_FONT).w);

			this.pSprite_TallyPanel = new PhantomSprite();
			this.pSprite_TallyPanel.CreateFromPhantomTexture(this.assetMap_GPlusDeluxeBrand.pTexture_TallyPanel);
			this.pSprite_TallyPanel.SetFadeLevel(0f);
			this.pSprite_TallyPanel.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.TALLY_BOARD));
		}

		//Override to make sure that the specially-authored paylines get drawn properly.
		protected override HydraPaylineRenderer GetPaylineRenderer()
		{  
			// The renderer is given the gold-box animation and the control sprite, so payline art
			// follows the reel scaling transform.
			return new HydraGPlusDeluxePaylineRenderer(this.assetMap_HydraBase.paylineDrawable, this.assetMap_HydraBase.payboxDrawable, this.assetMap_GPlusDeluxe.pAnim_GoldBox, this.pControlSprite_ReelScaling);
		}
		

		/// <summary>
		/// Builds a new HydraPaychart without calling the base, then places the payglass and the
		/// three navigation buttons from the GPlusDeluxe layout.
		/// </summary>
		public override void InitPaycharts()
		{
			//paychart
			m_pPaychartObject = new HydraPaychart();

			//override positions.
			m_pPaychartObject.SetPayglassDrawRect(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.PAYGLASS_AREA));

			// Button slot 0 is previous, 1 is return to game and 2 is next. Each slot gets its
			// textures, its layout rect, that rect's centre and a click sound.
			m_pPaychartObject.ActivateNavigationButton(0,this.assetMap_GPlusDeluxeBrand.pTextures_PreviousButton,
			                                           this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.PAYGLASS_LEFT_BUTTON),
			                                           this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.PAYGLASS_LEFT_BUTTON).Center(),
													   this.assetMap_HydraBase.pSample_helpPrevious);

			m_pPaychartObject.ActivateNavigationButton(1,this.assetMap_GPlusDeluxeBrand.pTextures_ReturnButton,
			                                           this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.PAYGLASS_RETURN_BUTTON),
			                                           this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.PAYGLASS_RETURN_BUTTON).Center(),
													   this.assetMap_HydraBase.pSample_helpReturnToGame);

			m_pPaychartObject.ActivateNavigationButton(2,this.assetMap_GPlusDeluxeBrand.pTextures_NextButton,
			                                           this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.PAYGLASS_RIGHT_BUTTON),
			                                           this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.PAYGLASS_RIGHT_BUTTON).Center(),
													   this.assetMap_HydraBase.pSample_helpNext);

			m_pPaychartObject.SetPaychartOpenSound(this.assetMap_HydraBase.pSample_help);
		}

		/// <summary>
		/// Empty override, so no coordinate setup runs at this step. The celebration manager gets
		/// its rects in InitCelebrations instead.
		/// </summary>
		protected override void InitCelebrationCoords()
		{
			
		}
		
		public override void InitCelebrations()
		{		
			base.InitCelebrations();

			// Replaces the manager that base.InitCelebrations set up. Every cast below relies on
			// it being this deluxe type.
			this.pSlotCelebrationManager = new HydraGPlusDeluxeSlotCelebrations(this.ShowAsCash);
			(this.pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrations).InitCelebrationCountupFont(
				this.assetMap_GPlusDeluxe.pFont_GPlusDeluxeTallyFont,
				this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.COUNT_UP));

			// Win meter fonts are set only when the in-game dashboard is enabled. The same font
			// and rect serve both meter slots.
			if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
			{
				(this.pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrations).InitWinFonts(this.assetMap_GPlusDeluxe.pFont_GPlusDeluxeWinMeterFont, this.assetMap_GPlusDeluxe.pFont_GPlusDeluxeWinMeterFont,
				                                                                                this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.WIN_METERS), this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.WIN_METERS));
			}
			
			//Setup preview assets.  The preview also needs to maintain reel aspect ratio.
            (this.pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrations).SetupAssets(this.assetMap_GPlusDeluxe, this.assetMap_GPlusDeluxeSounds, this.pControlSprite_ReelScaling);
						
			//Setup our particle systems.  Each particle system will randomly start its animation at a set interval while the bigwin display is active.
            this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_GPlusDeluxe.pParticle_BigWin, HydraSlotGame.BIG_WIN_LEVEL);
            // One main particle system is added for each big-win tier, keyed by the level
            // constants.
            this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_GPlusDeluxe.pParticle_SuperBigWin, HydraSlotGame.SUPER_BIG_WIN_LEVEL);
            this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_GPlusDeluxe.pParticle_MegaBigWin, HydraSlotGame.MEGA_BIG_WIN_LEVEL);

			(this.pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrations).SetBigWinSounds(this.assetMap_GPlusDeluxeSounds.pSample_BigWin, this.assetMap_GPlusDeluxeSounds.pSample_SuperWin,
			                                                                                   this.assetMap_GPlusDeluxeSounds.pSample_MegaWin);

			(this.pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrations).SetBigWinStingers(this.assetMap_GPlusDeluxeSounds.pSample_BigWinStinger, this.assetMap_GPlusDeluxeSounds.pSample_SuperWinStinger,
			                                                                                     this.assetMap_GPlusDeluxeSounds.pSample_MegaWinStinger);

			(this.pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrations).SetBangups(this.assetMap_GPlusDeluxeSounds.pSamples_Bangup);
			(this.pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrations).SetStingers(this.assetMap_GPlusDeluxeSounds.pSamples_Stinger);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			int i = 0;

			PhantomRect rReelRect = this.GetRectForAllReels(this.GetAppropriateReelSet());
			
			//Set reel scaling variables
			for (i = 0; i < this.pListReelSets.Size(); ++i)
			{
				// The scaling pivot is the bottom-centre of the reel area. For a reel rect at x
				// 100, w 800, y 50, h 400, it is (100 + 400, 50 + 400) = (500, 450).
				this.pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(rReelRect.x + rReelRect.w/2, rReelRect.y + rReelRect.h));

				if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
				{
					// The dashboard message rect and its width limit are set per reel set, and
					// only when the in-game dashboard is enabled.
					this.pListReelSets.At(i).SetDashboardMessageRect(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.TOP_DASHBOARD));
					this.pListReelSets.At(i).SetMessageDrawWithinWidth(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.TOP_DASHBOARD).w);
				}
			}
			
		}

		/// <summary>
		/// Pairs with ClearFreeSpinWinOffset in UpdateFSTransOut. Between the two calls, the exit
		/// tally shows iFreeSpinWinOffset plus m_i64FreeSpinWinAmount.
		/// </summary>
		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();

			//Set the current amount for animation purposes.
			this.SetFreeSpinWinOffset();
		}


		protected override void UpdateFSTransIn()
		{
			// The entry transition ends once every action queued on the control sprite has
			// finished. Until then each frame returns without calling CheckPayoutStatus.
			if(this.pControlSprite_ReelScaling.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Empty hook called with the sequence start time when the click-to-continue screen opens.
		/// StopFSIntroLoop is its pair and is called on the first click.
		/// </summary>
		protected virtual void PlayFSIntroLoop(float fTime)
		{
			//Nothing in base class, only one game does this.
		}

		protected virtual void StopFSIntroLoop(float fTime)
		{
			//Nothing in base class, only one game does this.
		}

		protected override void InitFSClickToContinue()
		{
			float fTimer = PhantomUtil.PhantomGetTimeMS();
			PhantomRect rReelRect = this.GetRectForAllReels(this.GetAppropriateReelSet());
			int i = 0;

			//Reset the position back down here.
		    for (i = 0; i < this.pListReelSets.Size(); ++i)
		    {
		        // While the intro screen is up, the pivot sits three quarters down the reel area
		        // instead of at the bottom. With y 50 and h 400 it is at y 350, not 450.
		        this.pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(rReelRect.x + rReelRect.w/2, rReelRect.y + rReelRect.h*.75f));
		    }
			
			base.InitFSClickToContinue();
			this.PlayFSIntroLoop(fTimer);
			// Starts the sub-state machine that UpdateFSClickToContinue drives from here on.
			this.m_eHydraGPlusDeluxeSubGameState = (int)eGPlusDeluxeFreeSpinClickToContinueState.SHOW_PRESS_TO_START;
		}


		protected override void UpdateFSClickToContinue()
		{
			// Each step waits until the ClickToContinueDummy actions finish. This holds the first
			// click until the 350 ms scale-down queued by DoClickToStartInitial is done.
			if(this.pSprite_ClickToContinueDummy.ActionsComplete())
			{
				// Order of states: SHOW_PRESS_TO_START shows the prompt and shrinks the reels, and
				// WAIT_FOR_1ST_CLICK waits for a mouse-up. WAIT_FOR_2ND_CLICK swaps reel sets once
				// the squeeze timer ends, SWITCH_SYMBOLS waits out the scale-up, and FINISH
				// restores the pivot and calls CheckPayoutStatus.
				if(this.m_eHydraGPlusDeluxeSubGameState == (int)eGPlusDeluxeFreeSpinClickToContinueState.SHOW_PRESS_TO_START)
				{
					this.DoClickToStartInitial();
					this.m_eHydraGPlusDeluxeSubGameState = (int)eGPlusDeluxeFreeSpinClickToContinueState.WAIT_FOR_1ST_CLICK;
				}
				else if(this.m_eHydraGPlusDeluxeSubGameState == (int)eGPlusDeluxeFreeSpinClickToContinueState.WAIT_FOR_1ST_CLICK)
				{
					// With insta spins enabled, this step does not wait for input.
					if(PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled)
					{
						this.DoClickToStartMouseButtonUp();
						this.m_eHydraGPlusDeluxeSubGameState = (int)eGPlusDeluxeFreeSpinClickToContinueState.WAIT_FOR_2ND_CLICK;
					}
				}
				else if(this.m_eHydraGPlusDeluxeSubGameState == (int)eGPlusDeluxeFreeSpinClickToContinueState.WAIT_FOR_2ND_CLICK)
				{
					// Called every frame in this state. It does nothing until
					// pSprite_GPlusDeluxeDummyTimer finishes, and then sets SWITCH_SYMBOLS itself.
					this.DoClickToStartClicked();
				}
				else if(this.m_eHydraGPlusDeluxeSubGameState == (int)eGPlusDeluxeFreeSpinClickToContinueState.SWITCH_SYMBOLS)
				{
					this.SwitchSymbolsAndFinish();
				}
				else if(this.m_eHydraGPlusDeluxeSubGameState == (int)eGPlusDeluxeFreeSpinClickToContinueState.FINISH)
				{
					PhantomRect rReelRect = this.GetRectForAllReels(this.GetAppropriateReelSet());
					
					//Reset the position back down here.
					for (int i = 0; i < this.pListReelSets.Size(); ++i)
					{
						// The pivot goes back to the bottom-centre used outside the intro screen.
						this.pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(rReelRect.x + rReelRect.w/2, rReelRect.y + rReelRect.h));
					}
					
					// Reset here so the next entry into free spins starts again from the prompt.
					this.m_eHydraGPlusDeluxeSubGameState = (int)eGPlusDeluxeFreeSpinClickToContinueState.SHOW_PRESS_TO_START;
					this.CheckPayoutStatus();
				}
			}
		}

		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
			
			float fTimer = PhantomUtil.PhantomGetTimeMS();
			
			float fFadeInDuration = 2500;
			
			//Fade it in, up the glow, then wait for the big win to happen, completing then fade out.
			float fBetweenFXDelay = 100;
			
			//How long to wait to fade out the panel.
			float fBetweenFadeDelay = 400;
			
			// Timeline, with t as the start: the glow fades in over 0–100 ms and out over 100–400
			// ms. The label and spin count appear at 100 ms and drop to 0 at 100 + 2500 + 400 =
			// 3000 ms, when the dummy action is queued. Under insta spins nothing is queued.
			if(!this.bInstaSpinsEnabled)
			{
				this.pSprite_RetriggerGlow.QueueFade(fTimer, 0f, 1f, fBetweenFXDelay);
				fTimer += fBetweenFXDelay;
				this.pSprite_RetriggerGlow.QueueFade(fTimer, 1f, 0f, fBetweenFXDelay*3);
				this.pSprite_Retrigger.QueueFade(fTimer, 0f, 1f, 0);
				this.pSprite_Retrigger.QueueStartAnimation(fTimer);
				
				// The text is set before the fade so the shown count is the retrigger award.
				this.pSprite_FreeSpinsRetriggerFont.SetText(this.GetNumberOfRetriggerSpinsAwarded().ToString());
				this.pSprite_FreeSpinsRetriggerFont.QueueFade(fTimer, 0f, 1f, 0);
				
				fTimer += fFadeInDuration + fBetweenFadeDelay;
				
				this.pSprite_Retrigger.QueueFade(fTimer, 1f, 0f, 0);
				this.pSprite_FreeSpinsRetriggerFont.QueueFade(fTimer, 1f, 0f, 0);

				// This uses the inherited pSprite_DummyTimer, not pSprite_GPlusDeluxeDummyTimer.
				// UpdateFSRetrigger polls that same sprite.
				this.pSprite_DummyTimer.QueueDummyAction(fTimer, 1);
			}

		}

		protected override void UpdateFSRetrigger()
		{
			//Just wait for the "balance to catch up"/the big win/retrigger happens.
			if(this.pSprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		protected virtual void DoClickToStartInitial()
		{
			float fTimer = PhantomUtil.PhantomGetTimeMS();
			
			float fScaleDuration = 350;
			
			if(!this.bInstaSpinsEnabled)
			{
				// The awarded count, the start button and the awarded label fade in over 100 ms
				// while the reels shrink over 350 ms. The dummy action at 350 ms gates the next
				// state.
				this.pSprite_FreeSpinsAwardedFont.SetText(this.m_iNumberOfFreeSpins.ToString());
				this.pSprite_FreeSpinsAwardedFont.QueueFade(fTimer, 0f, 1f, 100);

				this.pSprite_ClickToContinue.QueueFade(fTimer, 0, 1, 100);
				this.pSprite_FreeSpinsAwarded.QueueFade(fTimer, 0f, 1f, 100);
				
				this.ScaleDownReels(fTimer, fScaleDuration);
				
				fTimer += fScaleDuration;

				this.pSprite_ClickToContinueDummy.QueueDummyAction(fTimer, 1);
			}
		}
		protected virtual void DoClickToStartMouseButtonUp()
		{
			float fTimer = PhantomUtil.PhantomGetTimeMS();
			
			if(!this.bInstaSpinsEnabled)
			{
				this.StopFSIntroLoop(fTimer);
				// The start sound and the fade-outs happen only when insta spins is off.
				this.assetMap_GPlusDeluxeSounds.pSample_StartButton.Play();
				
				this.pSprite_FreeSpinsAwardedFont.QueueFade(fTimer, 1f, 0f, 100);
				this.pSprite_ClickToContinue.QueueFade(fTimer, 1f, 0f, 100);
				this.pSprite_FreeSpinsAwarded.QueueFade(fTimer, 1f, 0f, 100);
				
				// An x-scale from 1 to 0 over 500 ms squeezes the shrunken reels edge-on. The
				// GPlusDeluxe timer action at 500 ms lets DoClickToStartClicked swap reel sets
				// while they have no width.
				this.pControlSprite_ReelScaling.QueueXScale(fTimer, 1f, 0, 500);

				fTimer += 500;

				this.pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTimer, 1);
			}
		}
		protected virtual void DoClickToStartClicked()
		{
			float fTimer = PhantomUtil.PhantomGetTimeMS();
			float fScaleDurationFar = 350;
			
			// Runs only once the 500 ms squeeze is over. Until then each frame returns with
			// nothing changed.
			if(this.pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
			{
				if(this.pSlotCelebrationManager != null)
				{
					this.pSlotCelebrationManager.StartFreeSpinMusic();
				}

				//Visibility still needs to be toggled here.
				this.pListReelSets.At(0).SetIsVisible(false);
				// Set 0 is hidden and set 1 shown while the x-scale is 0, so the switch cannot be
				// seen.
				this.pListReelSets.At(1).SetIsVisible(true);
				
				if(!this.bInstaSpinsEnabled)
				{
					// Timeline: the x-scale goes from 0 to 1 over 350 ms, then ScaleUpReels runs
					// from 350 to 700 ms, and the dummy action at 700 ms gates
					// SwitchSymbolsAndFinish.
					this.pControlSprite_ReelScaling.QueueXScale(fTimer, 0, 1, fScaleDurationFar);

					fTimer += fScaleDurationFar;

					this.ScaleUpReels(fTimer, fScaleDurationFar);

					fTimer += fScaleDurationFar;

					this.pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTimer, 1);
				}
				
				// The state advances even under insta spins, where no timer action is queued.
				this.m_eHydraGPlusDeluxeSubGameState = (int)eGPlusDeluxeFreeSpinClickToContinueState.SWITCH_SYMBOLS;
			}
		}
		protected virtual void SwitchSymbolsAndFinish()
		{
			// Moves to FINISH only after the scale-up timer queued in DoClickToStartClicked is
			// done.
			if(this.pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
			{
				this.m_eHydraGPlusDeluxeSubGameState =  (int)eGPlusDeluxeFreeSpinClickToContinueState.FINISH;
			}
		}
				

		/// <summary>
		/// Empty hooks for the exit sequence. InitFSTransOut calls PlayFSOutroLoop, and
		/// UpdateFSTransOut calls StopFSOutroLoop at the last step.
		/// </summary>
		protected virtual void PlayFSOutroLoop(float fTime)
		{
			//Nothing in base class, only one game does this.
		}

		protected virtual void StopFSOutroLoop(float fTime)
		{
			//Nothing in base class, only one game does this.
		}

		protected virtual void ScaleDownReels(float fTime, float fScaleDuration)
		{
			// Scales from 1 to 0.540 starting at fTime. The move runs from the BASE_BACKGROUND
			// midpoint to a fixed point, and both take fScaleDuration.
			this.pControlSprite_ReelScaling.QueueScale(fTime, 1f, 0.540f, fScaleDuration);
			this.pControlSprite_ReelScaling.QueueMove(fTime, this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.BASE_BACKGROUND), new PhantomPoint(
            .5f, 0.45881945f)
			 , fScaleDuration);
		}

		protected virtual void ScaleUpReels(float fTime, float fScaleDuration)
		{
			// Starts from the current scale and position rather than fixed values. It therefore
			// returns to 1 and the BASE_BACKGROUND midpoint from wherever ScaleDownReels left the
			// sprite.
			this.pControlSprite_ReelScaling.QueueScale(fTime, this.pControlSprite_ReelScaling.GetScale(), 1f, fScaleDuration);
			this.pControlSprite_ReelScaling.QueueMove(fTime, this.pControlSprite_ReelScaling.GetMidPosition(), this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.BASE_BACKGROUND), fScaleDuration);
		}

		protected override void InitFSTransOut()
		{
			base.InitFSTransOut();

			float fTimer = PhantomUtil.PhantomGetTimeMS();

			float fScaleDuration = 350;

			PhantomRect rReelRect = this.GetRectForAllReels(this.GetAppropriateReelSet());
			int i = 0;
			
			//Raise the position back up here.
			for (i = 0; i < this.pListReelSets.Size(); ++i)
			{
				// The pivot is raised to three quarters of the reel height for the exit sequence,
				// as on entry. UpdateFSTransOut puts it back at the bottom.
				this.pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(rReelRect.x + rReelRect.w/2, rReelRect.y + rReelRect.h*.75f));
			}

			// The free-spin music fades out over GetFreeSpinMusicFadeOutDuration, which is 150
			// here.
			this.pSlotCelebrationManager.StopFreeSpinMusic(this.GetFreeSpinMusicFadeOutDuration());
			this.PlayFSOutroLoop(fTimer);

			if(!this.bInstaSpinsEnabled)
			{
				// The tally adds the stored offset to the free-spin winnings. It formats the sum
				// with the current denomination and bet per line, choosing credits or cash from
				// SlotGame.CONFIG_usingCredits.
				this.pSprite_TallyFont.SetText(PhantomSlotUtil.GetCreditsString(this.iFreeSpinWinOffset + this.m_i64FreeSpinWinAmount, (SlotMachineDenominations)m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine));				

				this.pSprite_TallyFont.SetFadeLevel(1f);
				this.pSprite_TallyFont.SetMidPosition(this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint((int)HydraGPlusDeluxeLayoutID.TALLY_BOARD_FONT));
				this.pSprite_TallyPanel.SetFadeLevel(1f);

				// Timeline: the tally shows for 3000 ms, and the reels shrink over 3000–3350 ms.
				// The x-scale squeezes to 0 over 3350–3700 ms, and then the tally text hides and
				// the dummy action lands at 3700 ms.
				fTimer += 3000;

				this.ScaleDownReels(fTimer, fScaleDuration);

				fTimer += fScaleDuration;

				this.pControlSprite_ReelScaling.QueueXScale(fTimer, 1f, 0f, fScaleDuration);

				fTimer += fScaleDuration;

				this.pSprite_TallyFont.QueueFade(fTimer , 1f, 0f, 0);

				this.pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTimer, 1);
			}

			//immediately set this one so the super big win bits will be set properly
			this.m_eHydraGPlusDeluxeSubGameState =  (int)eGPlusDeluxeFreeSpinClickToContinueState.SWITCH_SYMBOLS;
		}

		protected override void UpdateFSTransOut()
		{
			// Runs the base update every frame, then a two-step sequence chosen by the sub-state.
			base.UpdateFSTransOut();

			float fTimer = PhantomUtil.PhantomGetTimeMS();
			float fScaleDuration = 350;

			if(this.m_eHydraGPlusDeluxeSubGameState == (int)eGPlusDeluxeFreeSpinClickToContinueState.SWITCH_SYMBOLS)
			{
				if(this.pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
				{
					//Do our visibility toggles now.  This way, things will line up nicely when we scale "up".
					this.pListReelSets.At(0).SetIsVisible(true);
					// The reverse of the entry swap: the base reel set is shown again while the
					// x-scale is 0.
					this.pListReelSets.At(1).SetIsVisible(false);

					if(!this.bInstaSpinsEnabled)
					{
						this.ClearFreeSpinWinOffset();

						//Don't clear this off.  We'll need it for super big wins.
						this.pSprite_TallyPanel.SetFadeLevel(0f);

						// The x-scale goes from 0 to 1 over 350 ms, the scale-up runs over 350–700
						// ms, and the timer action comes at 700 ms.
						this.pControlSprite_ReelScaling.QueueXScale(fTimer, 0, 1, fScaleDuration);

						fTimer += fScaleDuration;

						this.ScaleUpReels(fTimer, fScaleDuration);

						fTimer += fScaleDuration;

						this.pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTimer, 1);
					}

					// Moves to the final step. With insta spins no timer action is queued, so this
					// step waits only on what the timer already holds.
					this.m_eHydraGPlusDeluxeSubGameState = (int)eGPlusDeluxeFreeSpinClickToContinueState.SHOW_PRESS_TO_START;

				}
			}
			else if(this.m_eHydraGPlusDeluxeSubGameState == (int)eGPlusDeluxeFreeSpinClickToContinueState.SHOW_PRESS_TO_START)
			{
				if(this.pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
				{
					//Raise the position back up here.
					PhantomRect rReelRect = this.GetRectForAllReels(this.GetAppropriateReelSet());
					int i = 0;
					
					for (i = 0; i < this.pListReelSets.Size(); ++i)
					{
						// The pivot returns to the bottom-centre now that the reels are back at
						// full size.
						this.pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(rReelRect.x + rReelRect.w/2, rReelRect.y + rReelRect.h));
					}
					
					// Stops the outro hook that InitFSTransOut started, before fireworks are
					// enabled and payout status is checked.
					this.StopFSOutroLoop(fTimer);

					(this.pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrations).EnableFireworks(true);

					this.CheckPayoutStatus();
				}
			}
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			
			// Big-win objects meant to sit behind the frame are drawn first, and the reel frame
			// then draws over them.
			if(this.pSlotCelebrationManager != null)
			{
				(this.pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrations).DrawBigWinPreReelFrameLayerObjects();
			}

			if(this.pSprite_ReelFrame != null)
			{
				this.pSprite_ReelFrame.Draw();

			}
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			// The dummy timers are ticked here, not in UpdateGame, so the click-to-continue and
			// exit sequences advance only while this overlay renders. Later draws land on top: the
			// glow goes over the retrigger text, and the tally text over its panel.
			this.pSprite_GPlusDeluxeDummyTimer.Update();
			this.pSprite_ClickToContinueDummy.Update();
			this.pSprite_ClickToContinue.Update();
			this.pSprite_ClickToContinue.Draw();
			this.pSprite_Retrigger.Update();
			this.pSprite_Retrigger.Draw();
			this.pSprite_FreeSpinsRetriggerFont.Update();
			this.pSprite_FreeSpinsRetriggerFont.Draw();
			this.pSprite_FreeSpinsAwardedFont.Update();
			this.pSprite_FreeSpinsAwardedFont.Draw();
			this.pSprite_RetriggerGlow.Update();
			this.pSprite_RetriggerGlow.Draw();
			this.pSprite_FreeSpinsAwarded.Update();
			this.pSprite_FreeSpinsAwarded.Draw();

			
			this.pSprite_TallyPanel.Update();
			this.pSprite_TallyPanel.Draw();
			this.pSprite_TallyFont.Update();
			this.pSprite_TallyFont.Draw();
		}
	
		public override void UpdateGame()
		{
			base.UpdateGame();
			// The control sprite updates after the base update every frame, so rt_ControlSprite
			// and the frame follow queued scale actions.
			this.UpdateControlSprite();
		}

		protected override PhantomSample GetAnticipationSound()
		{
			return this.assetMap_GPlusDeluxeBrand.pSample_Anticipation;
		}
		
		protected override void StopAllAnticipationSounds()
		{
			base.StopAllAnticipationSounds();

			// Stops the deluxe anticipation sample as well as whatever the base call stops.
			this.assetMap_GPlusDeluxeBrand.pSample_Anticipation.Stop();
		}
		

		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			//We have to extend this because both spinning back to base, 
			//and the spin to free spins will take place simultaneously and potentially overlap.
			return 10f;
		}

		public override float GetTransitionIntoFreeSpinsFadeDuration()
		{
			//We have to extend this because both spinning back to base, 
			//and the spin to free spins will take place simultaneously and potentially overlap.
			return 10f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			//We have to extend this because both spinning back to base, 
			//and the spin to free spins will take place simultaneously and potentially overlap.
			return 10f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			//We have to extend this because both spinning back to base, 
			//and the spin to free spins will take place simultaneously and potentially overlap.
			return 10f;
		}

		public override AnimatingTileMap GetAnticipationAnimTileMap()
		{
			return this.assetMap_GPlusDeluxe.pAnim_AnticipationLoop;
		}

		protected override void PlayBonusLanding(int iSetID, int iReelID)
		{
			base.PlayBonusLanding(iSetID, iReelID);
			
			// The hit flash plays only while anticipation is running, while the trigger sample
			// plays on every bonus landing.
			if(this.m_bDoingAnticipation)
			{
				this.PlayAnticipationHit(iSetID, iReelID);
			}

			// The sample is picked by the count of bonus symbols landed so far, so the array needs
			// an entry for each count that can occur.
			this.assetMap_GPlusDeluxeBrand.pSamples_BonusTrigger[this.iNumberOfBonusSymbolsLanded].Play();
		}

		protected virtual void PlayAnticipationHit(int iSetID, int iReelID)
		{
			float fTimer = PhantomUtil.PhantomGetTimeMS();

			if(!this.bInstaSpinsEnabled)
			{
				// A landing cuts the anticipation loop sound before the flash.
				this.assetMap_GPlusDeluxeBrand.pSample_Anticipation.Stop();
				
				// This reel's hit sprite is moved over the reel in the given set. It then snaps to
				// full fade and fades out over 1000 ms.
				this.pSprites_AnticipationHit[iReelID].SetMidPosition(this.GetRectForReel(iSetID, iReelID).Center());
				
				this.pSprites_AnticipationHit[iReelID].QueueFade(fTimer, 0, 1, 0);
				this.pSprites_AnticipationHit[iReelID].QueueFade(fTimer, 1, 0, 1000);
			}
		}

		protected override void StopAllAnticipations()
		{
			base.StopAllAnticipations();
			int i = 0;
			for (i = 0; i < this.iNumberOfReels; ++i)
			{
				// The queue is cleared first so a fade in progress cannot bring the sprite back
				// after it is zeroed.
				this.pSprites_AnticipationHit[i].ClearActionsQueue();
				this.pSprites_AnticipationHit[i].SetFadeLevel(0f);
			}
		}

		protected override void RenderAnticipationLayer()
		{
			base.RenderAnticipationLayer();

			int i = 0;
			for (i = 0; i < this.iNumberOfReels; ++i)
			{
				// Each reel's hit sprite is ticked and drawn here, so its queued fades advance
				// only with this layer.
				this.pSprites_AnticipationHit[i].Update();
				this.pSprites_AnticipationHit[i].Draw();
			}
		}

		public virtual void UpdateControlSprite()
		{
			//Set the xscale/yscale for the reel scaling
			if(this.pControlSprite_ReelScaling != null)
			{
				this.pControlSprite_ReelScaling.Update();

				// rt_ControlSprite receives the x, y and overall scale from the control sprite.
				this.rt_ControlSprite.xScale = this.pControlSprite_ReelScaling.GetXScale();
				this.rt_ControlSprite.yScale = this.pControlSprite_ReelScaling.GetYScale();
				this.rt_ControlSprite.globalScale = this.pControlSprite_ReelScaling.GetScale();
			}

			// The frame and the tally panel copy all three scales and the mid position, so they
			// shrink, squeeze and move with the reels.
			this.pSprite_ReelFrame.SetXScale(this.pControlSprite_ReelScaling.GetXScale());
			this.pSprite_ReelFrame.SetYScale(this.pControlSprite_ReelScaling.GetYScale());
			this.pSprite_ReelFrame.SetScale(this.pControlSprite_ReelScaling.GetScale());
			this.pSprite_ReelFrame.SetMidPositionXY(this.pControlSprite_ReelScaling.GetMidPosition().x, this.pControlSprite_ReelScaling.GetMidPosition().y);

			this.pSprite_TallyPanel.SetXScale(this.pControlSprite_ReelScaling.GetXScale());
			this.pSprite_TallyPanel.SetYScale(this.pControlSprite_ReelScaling.GetYScale());
			this.pSprite_TallyPanel.SetScale(this.pControlSprite_ReelScaling.GetScale());
			this.pSprite_TallyPanel.SetMidPositionXY(this.pControlSprite_ReelScaling.GetMidPosition().x, this.pControlSprite_ReelScaling.GetMidPosition().y);

			this.pSprite_TallyFont.SetXScale(this.pControlSprite_ReelScaling.GetXScale());
			this.pSprite_TallyFont.SetYScale(this.pControlSprite_ReelScaling.GetYScale());
			this.pSprite_TallyFont.SetScale(this.pControlSprite_ReelScaling.GetScale());

			// The tally text is offset in y from the control sprite's centre by yScale * scale /
			// 60. At full size that is 1 * 1 / 60 ≈ 0.0167, and at the 0.540 scale-down about
			// 0.009.
			float fFillWindowScale = this.pControlSprite_ReelScaling.GetYScale() * this.pControlSprite_ReelScaling.GetScale()/60;

			this.pSprite_TallyFont.SetMidPositionXY(this.pControlSprite_ReelScaling.GetMidPosition().x, this.pControlSprite_ReelScaling.GetMidPosition().y + fFillWindowScale);
			
			// Only the frame is ticked here. The tally sprites are ticked in RenderGameOverlay.
			this.pSprite_ReelFrame.Update();
		}

		//Make sure that the indexes from these calibrate routines match the indexes defined in the AssetMap files for the appropriate hotspots.
        public override void CalibrateFreeSpins()
        {
            // Set 0 goes idle and stops broadcasting line info. Set 1 gets randomized reels before
            // it is activated and starts broadcasting.
            this.pListReelSets.At(0).SetIsActive(false);
            this.pListReelSets.At(0).SetDoBroadcastLineInfo(false);

			this.pListReelSets.At(1).RandomizeReels();
            this.pListReelSets.At(1).SetIsActive(true);
            this.pListReelSets.At(1).SetDoBroadcastLineInfo(true);
        }
		
        public override void CalibrateNormalSpins()
        {
            this.pListReelSets.At(0).SetIsActive(true);
            this.pListReelSets.At(0).SetDoBroadcastLineInfo(true);

            // The payline cycle on set 1 is ended before that set is deactivated.
            this.pListReelSets.At(1).EndPaylineCycle(true);
            this.pListReelSets.At(1).SetIsActive(false);
            this.pListReelSets.At(1).SetDoBroadcastLineInfo(false);
        }

		/// <summary>
		/// Empty override, so no after-transition bonus entries are added to the queue.
		/// </summary>
		protected override void AddAfterTransitionBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{

		}

		/// <summary>
		/// Empty override, so no tally bonus entries are added to the queue.
		/// </summary>
		protected override void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{

		}

        protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            // Builds one SPECIFIC_SYMBOLS winning line from the bonus symbols on the queried reel
            // set and stores it on pBonusInfo.
            PhantomArrayList<HydraSymbol> rSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;
			int iSetID = iSetIDToQuery;

            int iReelID = 0, iRowID = 0, iReelToCheck = 0;

			HydraReelSet pReelSet = this.pListReelSets.At(iSetID);
            WinningLineInfo pWinningLine = new WinningLineInfo();

            pWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            // With adjacent bonus triggers, a bonus symbol counts only when iReelToCheck equals
            // the reel being scanned. Otherwise every bonus symbol in view counts. For example, if
            // the lookup returns 2 on reel 2, symbols there are added, and on reels where it
            // returns another value they are skipped.
            for (iReelID = 0; iReelID < pReelSet.GetNumberOfReels(); ++iReelID)
            {
				//Get the reel we need to really check.
				iReelToCheck = this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iReelID);

                // Rows run from 1 to the visible-row count inclusive, so row indices here start at
                // 1.
                for (iRowID = 1; iRowID < pReelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; ++iRowID)
                {
					pSymbol = pReelSet.GetHydraSymbolImage(iReelID, iRowID);

                    if (pSymbol.IsBonusSymbol())
                    {
						//ADJACENCY_TRIGGERS_BONUS games should only show SYMBOL_TRIGGERS_BONUS
						//when all bonuses are bing showed.
						if(!this.GameDoesAdjacentBonusTriggers() || iReelToCheck == iReelID)
						{
                        	//We want these symbols to take part in a winning payline animation.
                        	pWinningLine.AddSymbolOfInterest(iReelID, iRowID);
                        	// Called for each matching symbol, so the last one found becomes the
                        	// line's winning symbol.
                        	pWinningLine.SetWinningHydraSymbol(pSymbol);
							
	                        //Also add it to a list to determine how many symbols there are.
	                        rSymbolsInPayline.Add(pSymbol);
						}
                    }
                }
            }

            //Set up the structure now that we have our symbol count, and symbols in the payline.
            pWinningLine.winningSymbolCount = rSymbolsInPayline.Size();
            // The count and symbol list are set after the scan, so a view with no matching bonus
            // symbols gives count 0 and an empty list.
            pWinningLine.SetSymbolsInPayline(rSymbolsInPayline);

			//Setup the orange color, regardless
			pWinningLine.payboxColor = new PhantomColor((float)(0xFD/(float)0xFF), (float)(0x8C/(float)0xFF), 0x00/(float)0xFF, 1f);

			// The colour components are byte values over 255: 0xFD gives 253/255 ≈ 0.99, 0x8C
			// gives 140/255 ≈ 0.55, and 0x00 gives 0. The line goes to the reel set only when
			// bNeedsToShowPaylineInfo is set, but pBonusInfo.line is assigned either way.
			if(pBonusInfo.bNeedsToShowPaylineInfo)
			{
			    //Shove it into the paychart renderer
			    pReelSet.AddWinningLine(pWinningLine);
			}
			
            //Shove it into the actual BonusInformation
			pBonusInfo.line = pWinningLine;
        }


		protected override void InitBaseGameCoords()
		{	
			base.InitBaseGameCoords();

			// Index 0 of the base coordinate list is replaced after the base fills it.
			this.pList_HydraBaseCoords[0] = this.assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewRect((int)HydraGPlusDeluxeLayoutID.BASE_GAME_PAYLINES_BANNER);
		}
		protected override PhantomSample GetTriggeredBellSample()
		{
			return this.assetMap_GPlusDeluxeBrand.pSample_Bell;
		}
		protected override  void Dispose()
		{
			// The static flag is set back to true before base disposal, so a game created
			// afterwards loads branded art unless the flag is changed again.
			CONFIG_UsingBrandedGraphics = true;
			base.Dispose();
		}

		protected virtual float GetFreeSpinMusicFadeOutDuration()
		{
			// Used as the free-spin music fade-out length in InitFSTransOut.
			return 150.0f;
		}

		/// <summary>
		/// Static, so it is shared by every instance. InitAssetBundles reads it to choose the brand
		/// bundle.
		/// </summary>
		public static bool CONFIG_UsingBrandedGraphics = true;
	}
}
