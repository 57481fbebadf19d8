/*
 * Runs a three-wheel bonus: a credit wheel on the left, and on the right a free-spin count wheel
 * and a multiplier wheel that share one spot. The caller runs InitBonus first, then calls Update
 * and Draw every frame, calls UpdateBonus to advance the substate machine and HandleInput on a
 * press, and polls IsFinished. UpdateBonus only acts once pSprite_DummyTimer has no pending queued
 * actions, so each state sets its own wait by queuing a dummy action at a future time.
 * bSpinCreditWheel picks the path: credit spin and pay, or free-spin count, multiplier reveal and
 * multiplier spin. With insta-spins on, the animations and waits are skipped and no press is
 * needed.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class HotShotProgressiveDualWheelHDWheelBonus
	{
		private const float _FLOAT0 = 0f;
		private const float _FLOAT1 = 1f;
		private const float _FLOAT_HALF = .5f;
		/// <summary>
		/// Durations in milliseconds, passed with times from PhantomUtil.PhantomGetTimeMS.
		/// </summary>
		private const float _WHEEL_MOVE_SIDE_TIME = 500f;
		private const float _WHEEL_MOVE_UP_TIME = 1000f;
		private const float _WHEEL_FADE_TIME = 2000f;

		/// <summary>
		/// Layer indexes inside the wheel and plaque compositions, where
		/// ReplaceLayerWithPhantomSprite puts child sprites.
		/// </summary>
		public const int LAYERS_BONUS_Wheel_1_BlueWedge = 4;
		public const int LAYERS_BONUS_Wheel_1_Attach = 5;
		public const int LAYERS_BONUS_Wheel_2_Attach = 5;
		public const int LAYERS_CEL_Congrats_Attach = 10;
		public const int LAYERS_BONUS_Wheel_FS_Overlay_Bonus_Multi_Tally = 1;
		public const int LAYERS_BONUS_Wheel_FS_Overlay_Bonus_FS_Tally = 3;

		/// <summary>
		/// Substate values for UpdateBonus. Some of these numbers also serve as indexes into
		/// pSamples_Wheel (11, 12 and 13).
		/// </summary>
		private const int STATE_INITIAL = 0;
		private const int STATE_PLAY_INTRO = 1;
		private const int STATE_CLICK_TO_CONTINUE = 2;
		private const int STATE_SPIN_WHEEL_CREDIT = 3;
		private const int STATE_SPIN_WHEEL_FS = 4;
		private const int STATE_REVEAL_WHEEL_MULTI = 5;
		private const int STATE_CLICK_TO_CONTINUE_AGAIN = 6;
		private const int STATE_SPIN_WHEEL_MULTI = 7;
		private const int STATE_WHEEL_SPINNING = 8;
		private const int STATE_PLAY_OUTRO = 9;
		private const int STATE_PAY_AND_LEAVE_CREDIT = 10;
		private const int STATE_PAY_AND_LEAVE_FS = 11;
		private const int STATE_SCROLL_PLT_DOWN = 12;
		private const int STATE_LIMBO = 13;

		/// <summary>
		/// Indexes into the wheelPoints array. The constructor and UpdateBonus read indexes 0 to 5,
		/// so that array needs at least six entries.
		/// </summary>
		private const int TOGGLE_LEFT_START = 0;
		private const int TOGGLE_LEFT_MOVE = 1;
		private const int TOGGLE_RIGHT_START = 2;
		private const int TOGGLE_RIGHT_MOVE = 3;
		private const int TOGGLE_LEFT_BOT = 4;
		private const int TOGGLE_RIGHT_BOT = 5;

		private PhantomSprite pSprite_PLT_WheelWin;
		private PhantomSprite pSprite_PointerLeft;
		private PhantomSprite pSprite_PointerRight;
		private PhantomSprite pSprite_PressButton;
		private PhantomSprite pSprite_PressButtonAgain;
		private PhantomSprite pSprite_SoundController;
		private PhantomSprite pSprite_WedgeFire;
		private PhantomSprite pSprite_WinAmount;
		private PhantomSprite pSprite_WheelAttachCredit;
		private PhantomSprite pSprite_WheelAttachFS;
		private PhantomSprite pSprite_WheelAttachFSMulti;
		private PhantomSprite pSprite_WheelMulitReveal;
		private PhantomSprite pSprite_WheelOverTintLeft;
		private PhantomSprite pSprite_WheelOverTintRight;
		private PhantomSprite pSprite_WheelShadowRight;
		private PhantomSprite pSprite_PLT_FS_Awarded;
		private PhantomSprite pSprite_PLT_FS_AwardedTextFS;
		private PhantomSprite pSprite_PLT_FS_AwardedTextMulti;
		
		/// <summary>
		/// Six overlay animations for the multiplier wheel. SetFreeSpinMulitplierOverlay picks one
		/// by the free-spin count won.
		/// </summary>
		private PhantomSprite[] pSprite_FSMulti_Overlay;
		
		private HydraWheelv2 hWheel_Credit;
		private HydraWheelv2 hWheel_FSCount;
		private HydraWheelv2 hWheel_FSMulti;
		  
		private PhantomPoint _CENTER = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);
		/// <summary>
		/// Never drawn. Its action queue is only a timer that gates UpdateBonus, HandleInput and
		/// IsFinished.
		/// </summary>
		private PhantomSprite pSprite_DummyTimer = new PhantomSprite();
		
		private long lBetAmount;
		private long lBetPerLine;
		
		private bool bSpinCreditWheel;
		private bool bDrawCreditWheelOnTop;
		private bool bDrawFireWedge;

		/// <summary>
		/// Current STATE_ value. Only UpdateBonus and HandleInput change it.
		/// </summary>
		private int iSubstate;
		/// <summary>
		/// -1 after InitBonus, then 0 for the credit wheel, 1 for the count wheel or 2 for the
		/// multiplier wheel. It also indexes iWinningWedgeID.
		/// </summary>
		private int iCurrentActiveWheel;
		/// <summary>
		/// Last wedge ID seen on the spinning wheel. CurrentWheelStopped compares against it to
		/// play one tick sound per wedge change.
		/// </summary>
		private int iCurrentWheelWedge;
		/// <summary>
		/// Target wedge IDs from InitBonus, one per wheel in the same 0, 1, 2 order as
		/// iCurrentActiveWheel.
		/// </summary>
		private int[] iWinningWedgeID;
		/// <summary>
		/// Multiplier values looked up by the multiplier wheel's stopped wedge ID.
		/// </summary>
		private int[] iMultiplierStrip;

		private CreditAccumulator pAccum_WinTxt;
		private PhantomRect pRect_ReelFrame;
		private PhantomPoint[] pPoint_WheelTogglePoints;
		private PhantomSample[] pSamples_Wheel;

		private bool bInstaSpinsEnabled;
		private bool bEnabled;
		private long lTotalWinAmount;
		private int iNumFreeSpins;
		private int iFSMulitplier;

		
		private bool _bShowAsCash = true;

		
		public HotShotProgressiveDualWheelHDWheelBonus(AnimatingAEComposition[] aeWheelAssets, 
		                                        AnimatingAEComposition[] aeWheelAssetsMulti, 
		                                        PhantomPoint[] wheelPoints,
		                                        AnimatingAEComposition aePLTWheelWin,
		                                        PhantomRect reelFrame,
		                                        PhantomFont fontWin, 
		                                        PhantomFont fontFS,
		                                        PhantomSample[] samplesWheel, 
		                                        int[][] wheelStrips,
		                                        PhantomTexture textureWheelShadow, 
		                                        bool bInstaSpinsEnabledIn,
		                                        float textWidthCongrats,
		                                        bool bShowAsCash = true)
	    {
	    	// The three wheels are built before ShowAsCash and the sprites, and each gets the same
	    	// insta-spin flag.
	    	hWheel_Credit = new HydraWheelv2();
			hWheel_FSCount = new HydraWheelv2();
			hWheel_FSMulti = new HydraWheelv2();

			bInstaSpinsEnabled = bInstaSpinsEnabledIn;
			hWheel_Credit.SetInstaSpinsEnabled(bInstaSpinsEnabled);
			hWheel_FSCount.SetInstaSpinsEnabled(bInstaSpinsEnabled);
			hWheel_FSMulti.SetInstaSpinsEnabled(bInstaSpinsEnabled);
			ShowAsCash = bShowAsCash;

			// The credit and free-spin count wheels both use asset 0, each as its own Clone. Only
			// the attach sprite placed in layer 5 differs between them.
			PhantomSprite pWheelCredit = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[0].Clone(), wheelPoints[0], _FLOAT1);
			
			pSprite_WheelAttachCredit = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[1], new PhantomPoint(), _FLOAT1);
			pWheelCredit.GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_BONUS_Wheel_1_Attach, pSprite_WheelAttachCredit, false);

			// SetupWheel leaves the graphic at fade 0, so wheels stay hidden until UpdateBonus
			// calls SetFadeWheel(1).
			SetupWheel(hWheel_Credit, wheelStrips[0], pWheelCredit);

			PhantomSprite pWheelFS = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[0].Clone(), wheelPoints[2], _FLOAT1);
			
			pSprite_WheelAttachFS = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[2], new PhantomPoint(), _FLOAT1);
			pWheelFS.GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_BONUS_Wheel_2_Attach, pSprite_WheelAttachFS, false);

			// The count and multiplier wheels both sit at wheelPoints[2]. Only one is meant to
			// show at a time: the reveal animation and draw order decide which.
			SetupWheel(hWheel_FSCount, wheelStrips[1], pWheelFS);

			// Turn off some layers in this wheel
			hWheel_FSCount.GetControlSprite().GetAEComp().SetLayerDisabled(LAYERS_BONUS_Wheel_1_BlueWedge, true);
			
			PhantomSprite pWheelMulti = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[3].Clone(), wheelPoints[2], _FLOAT1);
			
			// Create null sprite to be replaced by overlay anims
			pSprite_WheelAttachFSMulti = new PhantomSprite();
			pWheelMulti.GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_BONUS_Wheel_2_Attach, pSprite_WheelAttachFSMulti, false);

			SetupWheel(hWheel_FSMulti, wheelStrips[2], pWheelMulti);

			// Pointers start at fade 0 and are faded in with the wheels by SetFadeWheel.
			pSprite_PointerLeft = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[5].Clone(), wheelPoints[0], _FLOAT0);
			pSprite_PointerRight = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[5].Clone(), wheelPoints[2], _FLOAT0);

			pRect_ReelFrame = reelFrame;

			// Plt Setup
			pSprite_PLT_WheelWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(aePLTWheelWin, _CENTER, _FLOAT0);

			// The win text is a child of layer 10 of the win plaque, so it moves and fades with
			// that composition. SetDrawWithinWidth keeps it inside textWidthCongrats.
			pSprite_WinAmount = PhantomSpriteFactory.CreateFontSprite(fontWin, new PhantomPoint(), _FLOAT1, string.Empty, _FLOAT1);
			pSprite_WinAmount.SetDrawWithinWidth(textWidthCongrats);
			pSprite_PLT_WheelWin.GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_CEL_Congrats_Attach, pSprite_WinAmount, false);
			
			// The accumulator counts the shown amount up over time. Update and HandleInput write
			// its current value into this sprite as formatted text.
			pAccum_WinTxt = new CreditAccumulator(pSprite_WinAmount);
			pAccum_WinTxt.ShowAsCash = ShowAsCash;
    		pAccum_WinTxt.SetUsesAbbreviatedMoneyString(true);			

			pPoint_WheelTogglePoints = wheelPoints;
			pSamples_Wheel = samplesWheel;

			// Spin start and stop sounds come from fixed sample indexes. The multiplier wheel
			// reuses sample 9 for start and sample 4 for stop.
			hWheel_Credit.SetSpinStartedSound(pSamples_Wheel[3]);
			hWheel_Credit.SetSpinStoppedSound(pSamples_Wheel[4]);
			hWheel_FSCount.SetSpinStartedSound(pSamples_Wheel[9]);
			hWheel_FSCount.SetSpinStoppedSound(pSamples_Wheel[10]);
			hWheel_FSMulti.SetSpinStartedSound(pSamples_Wheel[9]);
			hWheel_FSMulti.SetSpinStoppedSound(pSamples_Wheel[4]);

			pSprite_SoundController = new PhantomSprite();

			// Create the only overlays that will be played if the result wedge multi win
			pSprite_FSMulti_Overlay = new PhantomSprite[6];
            // Needs at least six multi assets. Every overlay is placed at wheelPoints[2], over the
            // multiplier wheel.
            for (int ndx = 0; ndx < pSprite_FSMulti_Overlay.Length; ndx++)
            {
                pSprite_FSMulti_Overlay[ndx] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssetsMulti[ndx], wheelPoints[2], 1f);
            }

			// Misc Wheel stuff
			
			pSprite_WheelOverTintLeft = PhantomSpriteFactory.CreateTextureSprite(textureWheelShadow, pPoint_WheelTogglePoints[TOGGLE_LEFT_START], _FLOAT0);
			// The same shadow texture serves as left tint, right tint and right shadow. It is
			// scaled 6.3 times to cover a wheel, and each copy starts fully faded out.
			pSprite_WheelOverTintRight = PhantomSpriteFactory.CreateTextureSprite(textureWheelShadow, pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], _FLOAT0);
			pSprite_WheelShadowRight = PhantomSpriteFactory.CreateTextureSprite(textureWheelShadow, pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], _FLOAT0);

			pSprite_WheelOverTintLeft.SetScale(6.3f);
			pSprite_WheelOverTintRight.SetScale(6.3f);
			pSprite_WheelShadowRight.SetScale(6.3f);
			
			pSprite_WheelMulitReveal = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[6], pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], _FLOAT0);

			pSprite_PressButton = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[7], _CENTER, _FLOAT0);
			pSprite_PressButtonAgain = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[8], _CENTER, _FLOAT0);

			pSprite_WedgeFire = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[9], _CENTER, _FLOAT0);
			
			// PLT Freespin
			pSprite_PLT_FS_Awarded = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets[10], _CENTER, _FLOAT0);
			
			// Tally font sprites for the free-spin and multiplier counts are nested into layers 3
			// and 1 of the free-spin award plaque.
			pSprite_PLT_FS_AwardedTextFS = PhantomSpriteFactory.CreateFontSprite(fontFS, _CENTER, _FLOAT0, string.Empty, _FLOAT1);
			pSprite_PLT_FS_AwardedTextMulti = PhantomSpriteFactory.CreateFontSprite(fontFS, _CENTER, _FLOAT0, string.Empty, _FLOAT1);
			
			pSprite_PLT_FS_Awarded.GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_BONUS_Wheel_FS_Overlay_Bonus_FS_Tally, pSprite_PLT_FS_AwardedTextFS, false);	
			pSprite_PLT_FS_Awarded.GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_BONUS_Wheel_FS_Overlay_Bonus_Multi_Tally, pSprite_PLT_FS_AwardedTextMulti, false);
	    }

	    /// <summary>
	    /// Write-only. Clearing it makes Update and Draw return at once; DeInit does the same.
	    /// </summary>
	    public bool Enabled
		{
			set { bEnabled = value; }
		}
		
		/// <summary>
		/// Credit win set in STATE_PAY_AND_LEAVE_CREDIT. InitBonus resets it to 0, and the
		/// free-spin path leaves it at 0.
		/// </summary>
		public long TotalWinAmount
		{
			get { return lTotalWinAmount; }
		}

		/// <summary>
		/// Set when the count wheel stops in STATE_REVEAL_WHEEL_MULTI. InitBonus does not reset it.
		/// </summary>
		public int NumFreeSpins
		{
			get { return iNumFreeSpins; }
		}
		
		/// <summary>
		/// Set from iMultiplierStrip when the multiplier wheel stops. InitBonus does not reset it.
		/// </summary>
		public int FSMulitplier
		{
			get { return iFSMulitplier; }
		}

		protected bool ShowAsCash
        {
            get { return _bShowAsCash; }
            set { _bShowAsCash = value; }
        }


	    private void SetupWheel(HydraWheelv2 wheel, int[] wheelStrip, PhantomSprite wheelGraphic)
		{
			// Wedges are 22.5 degrees each. The first is centred on 0 degrees: start 348.75, end
			// 11.25. Each later wedge begins where the one before ended, and any strip length is
			// accepted.
			float wedgeWidth = 360f/16f;
			float halfWedgeWidth = wedgeWidth/2f;
			float wheelWedgeEnd;
			float wheelWedgeStart = 360f - (halfWedgeWidth);

			for (int ndx = 0; ndx < wheelStrip.Length; ndx++)
			{
				wheelWedgeEnd = GetWheelWedgeEnd(wheelWedgeStart, wedgeWidth);
				// The wedge ID is its index in the strip, and its value is the strip entry.
				// SpinToWedgeID and GetWedgeValueAtID use these.
				wheel.AddWedge(new HydraWheelWedge(wheelWedgeStart, wheelWedgeEnd, ndx, wheelStrip[ndx]));
				wheelWedgeStart = wheelWedgeEnd;
			}

			// Attach last
			
			wheelGraphic.SetFadeLevel(_FLOAT0);
			wheel.AttachControlSprite(wheelGraphic);
			
			// Movement, fade and spin parameters are the same for all three wheels. Each starts at
			// rotation 0, so wedge 0 is under the start angle.
			wheel.SetControlVariables(_WHEEL_MOVE_SIDE_TIME, 1500F, _WHEEL_FADE_TIME, 270f);
			wheel.SlowDownInterpParam = 1.7f;
			
			wheel.SetRotationToDegree(_FLOAT0);
		}

		private float GetWheelWedgeEnd(float fStart, float fWidth)
		{
			float fReturn = fStart + fWidth;
			
			// Wraps the end angle into [0, 360). Example: 348.75 + 22.5 = 371.25, which becomes
			// 11.25.
			if (fReturn >= 360f)
			{
				fReturn -= 360f;
			}
			
			return fReturn;
		}

		/// <summary>
		/// Must be called before each bonus. winningWedgeID needs three entries: credit, count and
		/// multi. mulitStrip is indexed by the multiplier wheel's wedge ID.
		/// </summary>
		public void InitBonus(bool spinCreditWheel, int[] winningWedgeID, long totalBetAmount, long betPerLine, int[] mulitStrip)
		{
			iCurrentActiveWheel = -1;
			lTotalWinAmount = 0;
			
			bEnabled = true;
			
			bSpinCreditWheel = spinCreditWheel;
			iWinningWedgeID = winningWedgeID;
			lBetAmount = totalBetAmount;
			lBetPerLine = betPerLine;
			iMultiplierStrip = mulitStrip;
			
			// Clears the count-up left over from any earlier bonus, and re-centres the win plaque.
			pAccum_WinTxt.Reset();
			pSprite_PLT_WheelWin.SetMidPosition(_CENTER);

			bDrawCreditWheelOnTop = false;
			bDrawFireWedge = false;
			
			iSubstate = STATE_INITIAL;

			// The overlay is chosen now, from the count wedge that will win, so the multiplier
			// wheel shows it before that wheel is revealed. The left tint starts at the left
			// bottom spot and rises with the credit wheel, shading it while it sits unused.
			if (!spinCreditWheel)
			{
				// We want to show the correct free spins multi overlay too
				SetFreeSpinMulitplierOverlay();
				pSprite_WheelOverTintLeft.SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_LEFT_BOT]);
			}
			
			SetupWheelStartPosition();
		}

		private void SetupWheelStartPosition()
		{
            // Without insta-spins, every wheel, pointer and reveal sprite starts at a bottom spot,
            // and STATE_INITIAL slides them up. With insta-spins they keep their current
            // positions.
            if (!bInstaSpinsEnabled)
            {
                hWheel_Credit.GetControlSprite().SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_LEFT_BOT]);
                hWheel_FSCount.GetControlSprite().SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_RIGHT_BOT]);
                hWheel_FSMulti.GetControlSprite().SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_RIGHT_BOT]);
                pSprite_PointerLeft.SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_LEFT_BOT]);
                pSprite_PointerRight.SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_RIGHT_BOT]);
                pSprite_WheelMulitReveal.SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_RIGHT_BOT]);
            }
		}

		private void SetFreeSpinMulitplierOverlay()
		{
			int winFreeSpins;
			int currFSOverlay = 0;
			// Reads the value of the target count wedge, not the wheel's current one. This is why
			// iWinningWedgeID must be set first.
			winFreeSpins = hWheel_FSCount.GetWedgeValueAtID(iWinningWedgeID[1]);
			// Maps free-spin counts to overlay indexes. Example: 12 spins gives index 2, and 15 or
			// 20 gives 3. A count not listed keeps index 0.
			switch (winFreeSpins)
			{
				case 5: case 7:
					currFSOverlay = 0;
					break;
				case 10:
					currFSOverlay = 1;
					break;
				case 12:
					currFSOverlay = 2;
					break;
				case 15: case 20:
					currFSOverlay = 3;
					break;
				case 25:
					currFSOverlay = 4;
					break;
				case 50:
					currFSOverlay = 5;
					break;
			}

			 // The chosen overlay replaces the multiplier wheel's attach layer. Draw uses the same
			 // field for the fire-wedge highlight.
			 pSprite_WheelAttachFSMulti = pSprite_FSMulti_Overlay[currFSOverlay];
			 hWheel_FSMulti.GetControlSprite().GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_BONUS_Wheel_2_Attach, pSprite_WheelAttachFSMulti, false);
		}

		public void UpdateBonus()
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			
			// Nothing advances while the dummy timer has pending actions. Each state that queues a
			// dummy action at fTimeNow pauses the machine until then.
			if (pSprite_DummyTimer.ActionsComplete())
			{				
				switch (iSubstate)
				{
					case STATE_INITIAL:					
						// With insta-spins on, SetFadeWheel does nothing, so the wheels stay at
						// fade 0.
						SetFadeWheel(_FLOAT1);	

						if (!bInstaSpinsEnabled)
						{
							// All wheels, pointers and the reveal sprite rise from the bottom to
							// the start points over 1000 ms.
							hWheel_Credit.GetControlSprite().QueueMoveFromCurrentPosition(fTimeNow, pPoint_WheelTogglePoints[TOGGLE_LEFT_START], _WHEEL_MOVE_UP_TIME);
							hWheel_FSCount.GetControlSprite().QueueMoveFromCurrentPosition(fTimeNow, pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], _WHEEL_MOVE_UP_TIME);
							hWheel_FSMulti.GetControlSprite().QueueMoveFromCurrentPosition(fTimeNow, pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], _WHEEL_MOVE_UP_TIME);
							pSprite_PointerLeft.QueueMoveFromCurrentPosition(fTimeNow, pPoint_WheelTogglePoints[TOGGLE_LEFT_START], _WHEEL_MOVE_UP_TIME);
							pSprite_PointerRight.QueueMoveFromCurrentPosition(fTimeNow, pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], _WHEEL_MOVE_UP_TIME);
							pSprite_WheelMulitReveal.QueueMoveFromCurrentPosition(fTimeNow, pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], _WHEEL_MOVE_UP_TIME);
						
							// Set the two tinting textures
							if (!bSpinCreditWheel)
							{
								// On the free-spin path the left credit wheel is tinted to 0.6 and
								// the prompts sit at the right wheel. On the credit path they sit
								// at the left wheel.
								pSprite_WheelOverTintLeft.QueueFadeFromCurrent(fTimeNow, 0.6f, _WHEEL_FADE_TIME);
								pSprite_WheelOverTintLeft.QueueMoveFromCurrentPosition(fTimeNow, pPoint_WheelTogglePoints[TOGGLE_LEFT_START], _WHEEL_MOVE_UP_TIME);
								
								pSprite_PressButton.SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_RIGHT_START]);
								pSprite_PressButtonAgain.SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_RIGHT_START]);
								pSprite_WedgeFire.SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_RIGHT_START]);
							}
							else
							{
								pSprite_PressButton.SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_LEFT_START]);
								pSprite_WedgeFire.SetMidPosition(pPoint_WheelTogglePoints[TOGGLE_LEFT_START]);
							}
							
							// The wait is the 2000 ms fade time, not the 1000 ms move, so the tint
							// fade finishes before the intro plays.
							fTimeNow += _WHEEL_FADE_TIME;
						}
						
						iSubstate = STATE_PLAY_INTRO;

						if (!bInstaSpinsEnabled)
						{
							pSprite_DummyTimer.QueueDummyAction(fTimeNow, _FLOAT0);
						}
						break;
					case STATE_PLAY_INTRO:

						// Credit path: the wheels swap depth. They all slide to their MOVE points
						// over 500 ms and back over 500 ms.
						if (bSpinCreditWheel)
						{
							if (!bInstaSpinsEnabled)
							{
								pSamples_Wheel[1].Play();
								
								hWheel_Credit.GetControlSprite().QueueMoveFromCurrentPosition(
								        fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_LEFT_MOVE], 
								        _WHEEL_MOVE_SIDE_TIME);
								
								hWheel_FSCount.GetControlSprite().QueueMoveFromCurrentPosition(
								        fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_MOVE], 
								        _WHEEL_MOVE_SIDE_TIME);

								hWheel_FSMulti.GetControlSprite().QueueMoveFromCurrentPosition(
								        fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_MOVE], 
								        _WHEEL_MOVE_SIDE_TIME);
										
								pSprite_PointerLeft.QueueMoveFromCurrentPosition(
										fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_LEFT_MOVE], 
								        _WHEEL_MOVE_SIDE_TIME);
								        
								pSprite_PointerRight.QueueMoveFromCurrentPosition(
										fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_MOVE], 
								        _WHEEL_MOVE_SIDE_TIME);

								pSprite_WheelMulitReveal.QueueMoveFromCurrentPosition(
										fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_MOVE], 
								        _WHEEL_MOVE_SIDE_TIME);
						
								fTimeNow += _WHEEL_MOVE_SIDE_TIME;
								
								hWheel_Credit.GetControlSprite().QueueMove(
								        fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_LEFT_MOVE],
								        pPoint_WheelTogglePoints[TOGGLE_LEFT_START], 
								        _WHEEL_MOVE_SIDE_TIME);
								        
								hWheel_FSCount.GetControlSprite().QueueMove(
								        fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_MOVE], 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], 
								        _WHEEL_MOVE_SIDE_TIME);

								hWheel_FSMulti.GetControlSprite().QueueMove(
								        fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_MOVE], 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], 
								        _WHEEL_MOVE_SIDE_TIME);
										
								pSprite_PointerLeft.QueueMove(fTimeNow, pPoint_WheelTogglePoints[TOGGLE_LEFT_MOVE], 
											pPoint_WheelTogglePoints[TOGGLE_LEFT_START], _WHEEL_MOVE_SIDE_TIME);
											
								pSprite_PointerRight.QueueMove(
										fTimeNow, 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_MOVE], 
								        pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], 
								        _WHEEL_MOVE_SIDE_TIME);
										
								pSprite_WheelMulitReveal.QueueMove(fTimeNow, pPoint_WheelTogglePoints[TOGGLE_RIGHT_MOVE], 
											pPoint_WheelTogglePoints[TOGGLE_RIGHT_START], _WHEEL_MOVE_SIDE_TIME);
											
								fTimeNow += _WHEEL_MOVE_SIDE_TIME;
								
								// Fires at about 500 ms, when the wheels are apart at their MOVE
								// points. After that, Draw repaints the credit wheel over the
								// right wheels.
								HydraTime.StartTimer(_WHEEL_MOVE_SIDE_TIME, false, -1, DrawCreditWheelTop);
								pSamples_Wheel[2].Loop();
								
								// Fade the tint texture
								pSprite_WheelOverTintLeft.QueueFadeFromCurrent(fTimeNow, 0.9f, _WHEEL_MOVE_SIDE_TIME);
								pSprite_WheelOverTintRight.QueueFadeFromCurrent(fTimeNow, 0.6f, _WHEEL_MOVE_SIDE_TIME);								
							}
						}
						else if (!bInstaSpinsEnabled)
						{
							pSamples_Wheel[8].Loop();
							// Free-spin path: no swap. The right shadow is faded to 0.9 instead.
							pSprite_WheelShadowRight.QueueFadeFromCurrent(fTimeNow, 0.9f, _WHEEL_MOVE_SIDE_TIME);
						}	
						 
						if (!bInstaSpinsEnabled)
						{
							// The press prompt appears and sounds only once the intro wait ends.
							// HandleInput accepts the press only after the same timer is done.
							pSprite_DummyTimer.QueueDummyAction(fTimeNow, _FLOAT0);
							pSprite_PressButton.QueueFadeFromCurrent(fTimeNow, _FLOAT1, _FLOAT0);
							pSprite_PressButton.QueueStartAnimation(fTimeNow);
							pSprite_PressButton.QueuePlaySound(fTimeNow, pSamples_Wheel[0]);
						}

						if (!bInstaSpinsEnabled)
						{
							iSubstate = STATE_CLICK_TO_CONTINUE;
						}
						else
						{
							// With insta-spins the press is skipped, and the spin starts on the
							// next call.
							iSubstate = bSpinCreditWheel ? STATE_SPIN_WHEEL_CREDIT : STATE_SPIN_WHEEL_FS;
						}
						break;
					case STATE_SPIN_WHEEL_CREDIT:

						// Stores the wedge the wheel starts on, so CurrentWheelStopped does not
						// tick for it. Index 0 selects the credit target.
						iCurrentWheelWedge = hWheel_Credit.GetCurrentWedgeID();
						iCurrentActiveWheel = TOGGLE_LEFT_START;
						hWheel_Credit.SpinToWedgeID(iWinningWedgeID[iCurrentActiveWheel], true);
						
						iSubstate = STATE_WHEEL_SPINNING;
						break;
					case STATE_SPIN_WHEEL_FS:

						iCurrentWheelWedge = hWheel_FSCount.GetCurrentWedgeID();
						iCurrentActiveWheel = 1;
						// After the count wheel spins, the flow goes to the reveal state, not
						// STATE_WHEEL_SPINNING. That state polls for the stop itself.
						hWheel_FSCount.SpinToWedgeID(iWinningWedgeID[iCurrentActiveWheel], true);
						
						iSubstate = STATE_REVEAL_WHEEL_MULTI;
						break;
					case STATE_REVEAL_WHEEL_MULTI:
						// Polled each call until the count wheel stops. CurrentWheelStopped also
						// plays a tick sound on each wedge change.
						if (CurrentWheelStopped())
						{
							iNumFreeSpins = (int)hWheel_FSCount.GetCurrentWedgeValue();
							ShowFSAwarded(fTimeNow, iNumFreeSpins);
							if (!bInstaSpinsEnabled)
							{
								pSprite_WheelMulitReveal.StartAnimation();
								// Calculate the time to play the reveal animation
								fTimeNow += pSprite_WheelMulitReveal.GetAEComp().GetAnimationDuration() + _WHEEL_MOVE_UP_TIME;
								pSprite_WheelMulitReveal.QueueFadeFromCurrent(fTimeNow, 0, _FLOAT0);
								//Press button AGAIN!
								pSprite_PressButtonAgain.QueueFadeFromCurrent(fTimeNow, _FLOAT1, _FLOAT0);
								pSprite_PressButtonAgain.QueueStartAnimation(fTimeNow);
								pSprite_PressButtonAgain.QueuePlaySound(fTimeNow, pSamples_Wheel[0]);
							}

							if (!bInstaSpinsEnabled)
							{
								iSubstate = STATE_CLICK_TO_CONTINUE_AGAIN;
							}
							else
							{
								iSubstate = STATE_SPIN_WHEEL_MULTI;
							}

							if (!bInstaSpinsEnabled)
							{
								pSprite_DummyTimer.QueueDummyAction(fTimeNow, 0);
							}
						}
						break;
					case STATE_SPIN_WHEEL_MULTI:

						iCurrentWheelWedge = hWheel_FSMulti.GetCurrentWedgeID();
						iCurrentActiveWheel = 2;
						// The multiplier wheel spins to iWinningWedgeID[2]. It shares
						// STATE_WHEEL_SPINNING with the credit wheel, and bSpinCreditWheel
						// separates them later.
						hWheel_FSMulti.SpinToWedgeID(iWinningWedgeID[iCurrentActiveWheel], true);
						
						iSubstate = STATE_WHEEL_SPINNING;
						break;
					case STATE_WHEEL_SPINNING:
						if (CurrentWheelStopped())
						{
							bDrawFireWedge = true;
							
							if (!bInstaSpinsEnabled)
							{
								// The fire wedge plays at once. Draw shows it because
								// bDrawFireWedge is now set.
								pSprite_WedgeFire.SetFadeLevel(_FLOAT1);
								pSprite_WedgeFire.StartAnimation();
							}	
																
							if (!bSpinCreditWheel)
							{	
								// The multiplier comes from iMultiplierStrip at the stopped wedge
								// ID, not from the wheel's own wedge value.
								iFSMulitplier = iMultiplierStrip[hWheel_FSMulti.GetCurrentWedgeID()];
								ShowMultiAwarded(fTimeNow, iFSMulitplier);
							}
							
							iSubstate = STATE_PLAY_OUTRO;
						}
						break;
					case STATE_PLAY_OUTRO:
						if (!bInstaSpinsEnabled)
						{
							// Holds the result on screen for 2400 ms before paying.
							fTimeNow += 2400f;
							pSprite_DummyTimer.QueueDummyAction(fTimeNow, _FLOAT0);
						}
						
						iSubstate = bSpinCreditWheel ? STATE_PAY_AND_LEAVE_CREDIT : STATE_PAY_AND_LEAVE_FS;
						
						break;
					case STATE_PAY_AND_LEAVE_CREDIT:

						pSamples_Wheel[2].Stop();
						// The win is the total bet times the credit wedge value. Example: bet 200
						// and wedge value 25 give 5000.
						lTotalWinAmount = lBetAmount * hWheel_Credit.GetCurrentWedgeValue();
						if (!bInstaSpinsEnabled)
						{
							// Plays the win plaque's frames 0 to 30, fading it in over 500 ms. The
							// count-up starts after that.
							pSprite_PLT_WheelWin.GetAEComp().SetPlaybackInfo(0, 30, 30, false, 0, 10, 10);
							pSprite_PLT_WheelWin.QueueFade(fTimeNow, 0, _FLOAT1, _WHEEL_MOVE_SIDE_TIME);
							pSprite_PLT_WheelWin.StartAnimation();
							fTimeNow += _WHEEL_MOVE_SIDE_TIME;
							
							float duration = 0;
							// The duration is 0, so the sound stop, the follow-up sound and the
							// dummy wait are all queued at the same moment as the count start.
							pAccum_WinTxt.Add(lTotalWinAmount, duration, fTimeNow);
							
							// Index 12 (STATE_SCROLL_PLT_DOWN) loops during the count. Index 13
							// (STATE_LIMBO) plays when it ends.
							pSprite_SoundController.QueuePlaySound(fTimeNow, pSamples_Wheel[STATE_SCROLL_PLT_DOWN], true);
							fTimeNow += duration;
							pSprite_SoundController.QueueStopSound(fTimeNow, pSamples_Wheel[STATE_SCROLL_PLT_DOWN]);
							pSprite_SoundController.QueuePlaySound(fTimeNow, pSamples_Wheel[STATE_LIMBO]);
							
							pSprite_DummyTimer.QueueDummyAction(fTimeNow, _FLOAT0);
						}
						iSubstate = STATE_SCROLL_PLT_DOWN;
						break;
					
					case STATE_SCROLL_PLT_DOWN:
						// Waits for the plaque's own queue as well as the dummy timer, so the
						// fade-in ends before the wheels are hidden.
						if (pSprite_PLT_WheelWin.ActionsComplete())
						{
							DeInitWheel();	
							
							if (!bInstaSpinsEnabled)
							{
								fTimeNow += 1500f;
								
								// After 1500 ms, plays frames 30 to 59 of the plaque. Then it
								// hides the plaque and holds the final wait 1000 ms later.
								pSprite_PLT_WheelWin.GetAEComp().SetPlaybackInfo(30, 59, 30, false, 0, 10, 10);
								pSprite_PLT_WheelWin.QueueStartAnimation(fTimeNow);
								fTimeNow += _WHEEL_MOVE_UP_TIME;
								pSprite_PLT_WheelWin.QueueFadeFromCurrent(fTimeNow, 0, _FLOAT0);
								pSprite_DummyTimer.QueueDummyAction(fTimeNow, _FLOAT0);
							}		
							
							iSubstate = STATE_LIMBO;
						}
						break;
					case STATE_PAY_AND_LEAVE_FS:
					
						DeInitWheel();
						
						// Stops the loop started in the free-spin intro. The caller reads
						// NumFreeSpins and FSMulitplier once IsFinished is true.
						pSamples_Wheel[8].Stop();
						
						if (!bInstaSpinsEnabled)
						{					
							pSprite_DummyTimer.QueueDummyAction(fTimeNow, _FLOAT0);
						}
						
						iSubstate = STATE_LIMBO;
						break;
					default:
						break;
				}
			}
		}

		private void ShowFSAwarded(float fTime, int numFSAwarded)
		{
			if (!bInstaSpinsEnabled)
			{			
				pSprite_PLT_FS_Awarded.GetAEComp().SetCurrentFrame(0);
				pSprite_PLT_FS_Awarded.GetAEComp().SetPlaybackInfo(0, 16, 16, false, 0, 16, 16);
				// Shows the plaque at once. Frames 0 to 16 start at fTime, and the count text
				// fades in over 1000 ms.
				pSprite_PLT_FS_Awarded.QueueFade(fTime, 1, _FLOAT0);
				pSprite_PLT_FS_Awarded.QueueStartAnimation(fTime);
				// Show freespin amt
				
				pSprite_PLT_FS_AwardedTextFS.SetText(iNumFreeSpins.ToString());
				pSprite_PLT_FS_AwardedTextFS.QueueFade(fTime, 1, _WHEEL_MOVE_UP_TIME);
			}
		}
		
				
		private void ShowMultiAwarded(float fTime, int multiAwarded)
		{
			if (!bInstaSpinsEnabled)
			{
				// The same plaque continues with frames 16 to 29. The multiplier text, such as
				// "3x" for 3, starts fading in 500 ms later, over 1000 ms.
				pSprite_PLT_FS_Awarded.GetAEComp().SetPlaybackInfo(16, 29, 16,  false, 0, 29, 29);
				pSprite_PLT_FS_Awarded.QueueStartAnimation(fTime);
				// Show multi
				pSprite_PLT_FS_AwardedTextMulti.SetText(multiAwarded.ToString() + "x");
				pSprite_PLT_FS_AwardedTextMulti.QueueFade(fTime + _WHEEL_MOVE_SIDE_TIME, 1, _WHEEL_MOVE_UP_TIME);
			}
		}
		
		private void DrawCreditWheelTop()
		{
			// Set by the HydraTime callback during the credit intro. InitBonus clears it.
			bDrawCreditWheelOnTop = true;
		}
		
		/// <summary>
		/// Also plays tick sample 11 each time the active wheel's wedge ID changes while it spins.
		/// Calling it updates iCurrentWheelWedge.
		/// </summary>
		public bool CurrentWheelStopped()
		{
			bool bStop = false;
			// With -1 (no wheel yet), bStop stays false and the wedge ID reads as 0.
			if (iCurrentActiveWheel == TOGGLE_LEFT_START)
			{
				bStop = hWheel_Credit.IsStopped();
			}		
			else if (iCurrentActiveWheel == 1)
			{
				bStop = hWheel_FSCount.IsStopped();
			}		
			else if (iCurrentActiveWheel == 2)
			{
				bStop = hWheel_FSMulti.IsStopped();
			}
			
			if (!bStop && iCurrentWheelWedge != GetCurrentSpinningWheelWedgeID())
			{
				iCurrentWheelWedge = GetCurrentSpinningWheelWedgeID();
				pSamples_Wheel[STATE_PAY_AND_LEAVE_FS].Play();
			}
			return bStop;
		}
		
		private int GetCurrentSpinningWheelWedgeID()
		{
			int iWedge = 0;
		
			if (iCurrentActiveWheel == TOGGLE_LEFT_START)
			{
				iWedge = hWheel_Credit.GetCurrentWedgeID();
			}		
			else if (iCurrentActiveWheel == 1)
			{
				iWedge = hWheel_FSCount.GetCurrentWedgeID();
			}		
			else if (iCurrentActiveWheel == 2)
			{
				iWedge = hWheel_FSMulti.GetCurrentWedgeID();
			}
			
			return iWedge;
		}

		public void HandleInput()
		{
			// Use HandleInput and just use dummytimer to control if we are ready for input wihtout detecting
			// if we are just coming to the wait for input section
			if (iSubstate == STATE_CLICK_TO_CONTINUE && pSprite_DummyTimer.ActionsComplete())
			{
				pSprite_PressButton.StopAnimation();
				pSprite_PressButton.SetFadeLevel(_FLOAT0);
				iSubstate = bSpinCreditWheel ? STATE_SPIN_WHEEL_CREDIT : STATE_SPIN_WHEEL_FS;
			}
			else if (iSubstate == STATE_CLICK_TO_CONTINUE_AGAIN && pSprite_DummyTimer.ActionsComplete())
			{
				pSprite_PressButtonAgain.StopAnimation();
				pSprite_PressButtonAgain.SetFadeLevel(_FLOAT0);
				iSubstate = STATE_SPIN_WHEEL_MULTI;
			}
			else if (iSubstate == STATE_SCROLL_PLT_DOWN && pAccum_WinTxt.IsAdjusting())
			{
				float fTimeNow = PhantomUtil.PhantomGetTimeMS();
				pAccum_WinTxt.AwardRemainingCredits();
				pAccum_WinTxt.pSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(pAccum_WinTxt.GetCurrentValue(), true, lBetAmount >= 100L, false, 1, ShowAsCash));
				
				pSprite_SoundController.ClearActionsQueue();
				pSprite_SoundController.QueueStopSound(fTimeNow, pSamples_Wheel[STATE_SCROLL_PLT_DOWN]);
				pSprite_SoundController.QueuePlaySound(fTimeNow, pSamples_Wheel[STATE_LIMBO]);
				
				// Drops the queued wait, so UpdateBonus can move on without the timer set for the
				// count.
				pSprite_DummyTimer.ClearActionsQueue();
			}
		}

		public bool IsFinished()
		{
			// Done only after STATE_LIMBO's last queued wait has passed.
			if (iSubstate == STATE_LIMBO && pSprite_DummyTimer.ActionsComplete())
			{
				return true;
			}
			
			return false;
		}
		
		private void SetFadeWheel(float fadeLevel)
		{
			// Skipped with insta-spins on. This matches the constructor, which leaves every wheel
			// at fade 0.
			if (!bInstaSpinsEnabled)
			{
				hWheel_Credit.GetControlSprite().SetFadeLevel(fadeLevel);
				hWheel_FSCount.GetControlSprite().SetFadeLevel(fadeLevel);
				hWheel_FSMulti.GetControlSprite().SetFadeLevel(fadeLevel);
				pSprite_PointerLeft.SetFadeLevel(fadeLevel);
				pSprite_PointerRight.SetFadeLevel(fadeLevel);
				
				 pSprite_WheelMulitReveal.SetFadeLevel(fadeLevel);
			}
		}
		
		/// <summary>
		/// Hides the wheels and every overlay, and rewinds the reveal animation to frame 0 for the
		/// next bonus. The win plaque is left showing so the outro can still play it.
		/// </summary>
		private void DeInitWheel()
		{
			SetFadeWheel(_FLOAT0);
			
			// Turn off all special overlays
			bDrawFireWedge = false;
			pSprite_WedgeFire.StopAnimation();
			pSprite_WedgeFire.SetFadeLevel(_FLOAT0);
			pSprite_WheelOverTintLeft.SetFadeLevel(_FLOAT0);
			pSprite_WheelOverTintRight.SetFadeLevel(_FLOAT0);
			pSprite_WheelShadowRight.SetFadeLevel(_FLOAT0);
			pSprite_WheelMulitReveal.GetAEComp().SetCurrentFrame(0);
			pSprite_PLT_FS_Awarded.SetFadeLevel(_FLOAT0);
			pSprite_PLT_FS_AwardedTextFS.SetFadeLevel(_FLOAT0);
			pSprite_PLT_FS_AwardedTextMulti.SetFadeLevel(_FLOAT0);
		}

		public void DeInit()
		{
			bEnabled = false;
		}
		
		public void Update()
		{
			if (!bEnabled)
			{
				return;
			}
			
			// Advances the count-up, then writes its value as text every frame. Amounts are
			// abbreviated, and the format flag depends on whether the bet is at least 100.
			pAccum_WinTxt.Update(SlotMachineDenominations.PENNY, false, lBetPerLine);
			pAccum_WinTxt.pSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(pAccum_WinTxt.GetCurrentValue(), true, lBetAmount >= 100L, false, 1, ShowAsCash));
			
			// The dummy timer and sound controller must be updated here, or their queued actions
			// never finish and UpdateBonus stops.
			pSprite_DummyTimer.Update();
			pSprite_SoundController.Update();
			
			hWheel_Credit.Update();
			hWheel_FSCount.Update();
			hWheel_FSMulti.Update();
			
			pSprite_PointerLeft.Update();
			pSprite_PointerRight.Update();
			pSprite_WheelOverTintLeft.Update();
			pSprite_WheelOverTintRight.Update();
			pSprite_WheelShadowRight.Update();
			pSprite_WheelMulitReveal.Update();
			pSprite_PLT_WheelWin.Update();
			pSprite_PressButton.Update();
			pSprite_PressButtonAgain.Update();
			pSprite_WedgeFire.Update();
			pSprite_PLT_FS_Awarded.Update();
			pSprite_PLT_FS_AwardedTextFS.Update();
			pSprite_PLT_FS_AwardedTextMulti.Update();
		}
		
		public void Draw()
		{
			if (!bEnabled)
			{
				return;
			}
			
			// Everything up to the win plaque is clipped to the reel frame. Later draws appear on
			// top of earlier ones.
			DrawUtils.SetClipRect(pRect_ReelFrame);
			
			
			hWheel_Credit.Draw();
			pSprite_PointerLeft.Draw();
			pSprite_WheelOverTintLeft.Draw();
			pSprite_WheelShadowRight.Draw();
			hWheel_FSCount.Draw();
			hWheel_FSMulti.Draw();
			pSprite_WheelMulitReveal.Draw();
			pSprite_PointerRight.Draw();
			pSprite_WheelOverTintRight.Draw();
			
			// Draws the credit wheel and left pointer a second time, over the right wheels, once
			// the intro swap has passed its midpoint.
			if (bDrawCreditWheelOnTop)
			{
				hWheel_Credit.Draw();
				pSprite_PointerLeft.Draw();
			}
			
			// The fire wedge is drawn over the wheels, then the winning wheel's attach sprite and
			// pointer are drawn again above the fire.
			if (bDrawFireWedge)
			{
				pSprite_WedgeFire.Draw();
				
				if (bSpinCreditWheel)
				{
					pSprite_WheelAttachCredit.Draw();
					pSprite_PointerLeft.Draw();
				}
				else
				{
					pSprite_WheelAttachFS.Draw();
					pSprite_WheelAttachFSMulti.Draw();
					pSprite_PointerRight.Draw();
				}
			}
			
			pSprite_PressButton.Draw();
			pSprite_PressButtonAgain.Draw();
			
			pSprite_PLT_WheelWin.Draw();
			DrawUtils.UnSetClipRect();
			
			// The free-spin award plaque and its text are drawn after the clip is removed, so they
			// are not limited to the reel frame.
			pSprite_PLT_FS_Awarded.Draw();
			pSprite_PLT_FS_AwardedTextFS.Draw();
			pSprite_PLT_FS_AwardedTextMulti.Draw();
		}
	}
}
