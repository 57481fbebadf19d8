/*
 * Runs a bonus where up to fifteen small reel sets, one per cell of a five-reel by three-row grid,
 * are opened on the triggering symbols and spun one at a time. InitBonus takes the triggering
 * symbols and bet and places each cell's sprites. UpdateBonus is then polled to step a state
 * machine: intro, spin, count-up and outro for each symbol, then a final payout step. Each step
 * waits on a dummy sprite's queued actions, and HandleGigReelLanded and SpinCompleteGIG feed
 * landing results back into that flow. Update, PreDraw and Draw drive animation and rendering
 * every frame. StartBlinking, EndPulseFade and Reset handle the win display afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	using Unity.IL2CPP.CompilerServices;
	/// <summary>
	/// These IL2CPP options switch off runtime null, array-bounds and divide-by-zero checks for the
	/// whole class, so every index below depends on its own ranges: 0..14 for cells and 0..4 for
	/// pay charts.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class HotShotRevolutionFireAndIceHDGIGBonus 
	{
		private HotShotRevolutionFireAndIceHDAssetMap _assetMap_HSRFireAndIce;
		private HotShotRevolutionFireAndIceHDSlotGame _slotGame_HSRFireAndIce;

		/// <summary>
		/// Anchor points for the fire particle, one per pay chart. Each is a coord rect's position
		/// raised by 0.30 in y.
		/// </summary>
		private PhantomPoint[] pPoints_PaychartFire;
		/// <summary>
		/// The start position given to created sprites, and the on-screen target that a pay chart
		/// slides to.
		/// </summary>
		private PhantomPoint _CENTER = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);
		/// <summary>
		/// Stays -1 until the first intro step runs. After that it is a cell index, reel * 3 + row
		/// - 1, in the range 0..14.
		/// </summary>
		private int _iCurrentActiveGIG = -1;
		/// <summary>
		/// The reel index whose pay chart is on screen. A run of symbols on one reel shows its
		/// chart only once.
		/// </summary>
		private int _currentPayChartId = -1;
		/// <summary>
		/// One more than the active symbol's reel, so 1..5. SpinCompleteGIG adds 100 to it in
		/// insta-spin mode.
		/// </summary>
		private int _activePayoutId = -1;

		/// <summary>
		/// Draws nothing. It only holds queued dummy actions, and UpdateBonus advances a state only
		/// after they all complete, so its queue sets the bonus timing.
		/// </summary>
		private PhantomSprite pSprite_DummyTimer = new PhantomSprite();

		private const float _FLOAT0 = 0f;
		private const float _FLOAT1 = 1f;
		private const float _FLOAT_HALF = 0.5f;

		/// <summary>
		/// Times are in milliseconds and are added to PhantomUtil.PhantomGetTimeMS values.
		/// </summary>
		private const float _PAY_MOVE_DURATION = 900f;
		private const float _BLINK = 250f;
		private const float _PAYCHART_MOVE_DELAY = 250f;
		/// <summary>
		/// Added to the reel frame's width and height before that rect is used as the clip rect for
		/// the pay charts.
		/// </summary>
		private const float _CLIP_OFFSET = .25f;

		private const int STATE_INITIAL = 0;
		private const int STATE_PLAY_INTRO = 1;
		private const int STATE_SPIN_REEL = 2;
		/// <summary>
		/// No case in UpdateBonus handles this state. The bonus sits here until SpinCompleteGIG
		/// sets the next state.
		/// </summary>
		private const int STATE_WAIT_REEL_STOP = 3;
		private const int STATE_DO_COUNTUP = 4;
		private const int STATE_PLAY_OUTRO = 5;
		private const int STATE_PAY_AND_LEAVE = 6;
		/// <summary>
		/// The end state. IsFinished reports true here once the dummy timer has drained.
		/// </summary>
		private const int STATE_LIMBO = 7;

		PhantomSprite pSprite_PayFire;

		private PhantomSprite[] pSprite_GIG_Frame;
		private PhantomSprite[] pSprite_GIG_Frame_Bg;
		private PhantomSprite[] pSprite_GIG_Logos;
		private PhantomSprite[] pSprite_GIG_Pays;
		private PhantomSprite[] pSprite_GIG_WinBox;
		private PhantomSprite[] pSprite_GIG_WinTxt;
		private PhantomSprite[] pSprite_Payline;
		private PhantomSprite[] pSprite_GIG_PayAmounts;
		private PhantomSprite[] pSprite_GIG_Statics;
		private PhantomTexture pSprite_Whitebox;

		private PhantomSample[] pSample_GIG;
		private PhantomSample[] pSample_GIG_VoiceOver;
		private PhantomSprite pSprite_SoundController;

		/// <summary>
		/// One count-up meter per cell. Each one writes into that cell's win-text sprite.
		/// </summary>
		private CreditAccumulator[] pAccum_WinTxt;

		//Logic vars
		private int iNumHighGIGLanded = 0;

		private int iSubstate;
		/// <summary>
		/// Bet multipliers per pay chart, indexed [reel][line]. Entry 0 is each chart's top award
		/// and is used as the threshold for the progressive meter effects.
		/// </summary>
		private int[][] iPaychartMultipliers;
		/// <summary>
		/// The triggering symbols. This list is consumed from the front, one per intro step.
		/// </summary>
		private List<HydraSymbol> hydraSymbols_GIGsymbols;
		/// <summary>
		/// One flag per cell, set when that cell's spin paid anything.
		/// </summary>
		private bool[] bReelsWon;

		private long lBetAmount;
		private long lReelWinAmount;

		private PhantomRect pRect_ReelFrame;
		private PhantomPoint pPoint_PaysOutsideScreen;

		/// <summary>
		/// Must be assigned through GIG_Reels before InitBonus, because ResetGIGReelStops and
		/// Update index into it.
		/// </summary>
		private NewGameInGame[] mGIG_Reels;

		private bool bInstaSpinsEnabled;

		private long lTotalWinAmount;

		private HotShotRevolutionFireAndIceHDSlotCelebrations pSlotCelebrationManager;
		private PhantomRect pRect_SymSize;

		public HotShotRevolutionFireAndIceHDMathModel _mathModel;

		/// <summary>
		/// While true, the spin state leaves the reel idle and is re-entered on each UpdateBonus
		/// call.
		/// </summary>
		bool _pausedBetweenSpin = false;
		bool _isBlinking = false;
		/// <summary>
		/// The cell indices opened by this bonus. It is filled only when insta-spins are off, so
		/// the blinking and payout-meter loops do nothing in insta mode.
		/// </summary>
		List<int> _selectedGigIds = new List<int>();

		bool _isBonusActive = false;

		/// <summary>
		/// Builds every sprite up front: fifteen of each cell sprite, five pay charts and ten
		/// shared pay-amount texts. The coord loader is read for the fire points, so _assetmap must
		/// be usable here.
		/// </summary>
		public HotShotRevolutionFireAndIceHDGIGBonus(	HotShotRevolutionFireAndIceHDMathModel mathModel, AnimatingAEComposition aeFrame, AnimatingAEComposition[] aeLogos, AnimatingAEComposition[] aePays, AnimatingAEComposition aeWinBox, PhantomFont fontWinMeter, PhantomFont fontPaychart, PhantomRect rectReelFrame, PhantomTexture texPayline, PhantomTexture texPaylineDiamond, PhantomSample[] sample_GIG, PhantomSample[] sample_GIG_VoiceOver, bool bInstaSpinsEnabledIn, float textWidthWinMeter, float textWidthPaychart, PhantomParticleSystem particleFire, PhantomTexture[] texGigStatics, PhantomTexture pSprite_Whitebox, HotShotRevolutionFireAndIceHDAssetMap _assetmap, HotShotRevolutionFireAndIceHDSlotGame _slotGame)
		{
			_assetMap_HSRFireAndIce =_assetmap;
			_mathModel = mathModel;
			_slotGame_HSRFireAndIce = _slotGame;

			bInstaSpinsEnabled = bInstaSpinsEnabledIn;

			// Copies the reel frame and enlarges it by _CLIP_OFFSET, so the clipped pay charts get
			// a slightly larger window.
			pRect_ReelFrame.x = rectReelFrame.x;
			pRect_ReelFrame.y = rectReelFrame.y;
			pRect_ReelFrame.h = rectReelFrame.h + _CLIP_OFFSET;
			pRect_ReelFrame.w = rectReelFrame.w + _CLIP_OFFSET;
			// One frame height from the middle in y. This puts a chart fully outside the clip
			// rect; each chart starts here and returns here after its outro.
			pPoint_PaysOutsideScreen = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF + pRect_ReelFrame.h);

			//Static Sprites
			pSprite_GIG_Frame = new PhantomSprite[15];
			pSprite_GIG_Frame_Bg = new PhantomSprite[15];
			pSprite_GIG_Logos = new PhantomSprite[15];
			pSprite_GIG_WinBox = new PhantomSprite[15];
			pSprite_GIG_WinTxt = new PhantomSprite[15];
			pSprite_Payline = new PhantomSprite[15];
			pSprite_GIG_Statics = new PhantomSprite[15];
			pAccum_WinTxt = new CreditAccumulator[15];

			//Pay Sprites
			pSprite_GIG_Pays = new PhantomSprite[5];
			// points for paychart fire particle 
			pPoints_PaychartFire = new PhantomPoint[5];
			pPoints_PaychartFire[0] = new PhantomPoint( _assetMap_HSRFireAndIce.coordLoader.GetRect(30).x, _assetMap_HSRFireAndIce.coordLoader.GetRect(30).y-.30f);
			pPoints_PaychartFire[1] = new PhantomPoint( _assetMap_HSRFireAndIce.coordLoader.GetRect(31).x, _assetMap_HSRFireAndIce.coordLoader.GetRect(31).y-.30f);
			pPoints_PaychartFire[2] = new PhantomPoint( _assetMap_HSRFireAndIce.coordLoader.GetRect(32).x, _assetMap_HSRFireAndIce.coordLoader.GetRect(32).y-.30f);
			// Index 3 reads rect 34 and index 4 reads rect 33, so the order of charts and rects
			// differs for these two.
			pPoints_PaychartFire[3] = new PhantomPoint( _assetMap_HSRFireAndIce.coordLoader.GetRect(34).x, _assetMap_HSRFireAndIce.coordLoader.GetRect(34).y-.30f);
			pPoints_PaychartFire[4] = new PhantomPoint( _assetMap_HSRFireAndIce.coordLoader.GetRect(33).x, _assetMap_HSRFireAndIce.coordLoader.GetRect(33).y-.30f);

			for (int i = 0; i < 5; i++)
			{
				pSprite_GIG_Pays[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aePays[i].Clone(), _CENTER, _FLOAT0);
				pSprite_GIG_Pays[i].SetMidPosition(pPoint_PaysOutsideScreen);
			}

			// Ten text sprites shared by all five charts. InitPayChartWinAmounts places them into
			// each chart's layers, and SetPayChartAmounts rewrites their text whenever a new chart
			// is shown.
			pSprite_GIG_PayAmounts = new PhantomSprite[10];

			for (int i = 0; i < pSprite_GIG_PayAmounts.Length; i++)
			{
				pSprite_GIG_PayAmounts[i] = PhantomSpriteFactory.CreateFontSprite(fontPaychart, new PhantomPoint(), 1f, string.Empty, 1f);
				pSprite_GIG_PayAmounts[i].SetDrawWithinWidth(textWidthPaychart);
			}

			InitPayChartWinAmounts();

			int bottomReelID = 0;
			for (int i = 0; i < 15; i++)
			{
				// This works out to i / 3, the reel that cell i belongs to. For example, cells 0–2
				// get 0, cells 3–5 get 1, and cells 12–14 get 4.
				bottomReelID = (i!=0 && i%3==0) ? ++bottomReelID: bottomReelID;
				pSprite_GIG_Frame[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeFrame.Clone(), _CENTER, _FLOAT0);
				pSprite_GIG_Frame_Bg[i] = PhantomSpriteFactory.CreateTextureSprite(pSprite_Whitebox, _CENTER, _FLOAT0);
				pSprite_GIG_Logos[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeLogos[	 bottomReelID].Clone(), _CENTER, _FLOAT0);
				pSprite_GIG_WinBox[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWinBox.Clone(), _CENTER, _FLOAT0);
				pSprite_GIG_WinTxt[i] = PhantomSpriteFactory.CreateFontSprite(fontWinMeter, new PhantomPoint(), 1f, string.Empty, 1f);
				pSprite_GIG_WinTxt[i].SetDrawWithinWidth(textWidthWinMeter);
				// Layer 1 of the win box composition is replaced by the win text sprite, so fading
				// the box and fading the text are separate calls elsewhere.
				pSprite_GIG_WinBox[i].GetAEComp().ReplaceLayerWithPhantomSprite(1, pSprite_GIG_WinTxt[i], false);
				pAccum_WinTxt[i] = new CreditAccumulator(pSprite_GIG_WinTxt[i]);
				pAccum_WinTxt[i].SetUsesAbbreviatedMoneyString(true);
				// Cells of reel 1 get the diamond payline texture, and all other cells get the
				// plain one.
				pSprite_Payline[i] = PhantomSpriteFactory.CreateTextureSprite(((bottomReelID == 1) ? texPaylineDiamond : texPayline), _CENTER, _FLOAT0);
				pSprite_GIG_Statics[i] = PhantomSpriteFactory.CreateTextureSprite(texGigStatics[bottomReelID], _CENTER, _FLOAT0);
			}

			pSample_GIG = sample_GIG;
			pSample_GIG_VoiceOver = sample_GIG_VoiceOver;
			pSprite_SoundController = new PhantomSprite();

			// Set to kill on stop. StopAnimation is called right away, so the fire appears only
			// once UpdateBonus places and starts it.
			particleFire.bKillOnStop = true;
			pSprite_PayFire = PhantomSpriteFactory.CreateParticleSprite(particleFire, _CENTER, 1, true, true);
			pSprite_PayFire.StopAnimation();
		}

		public int GetActivePayoutId()
		{
			return _activePayoutId;
		}

		/// <summary>
		/// Returns the cell index (0..14), not the reel, once an intro has run.
		/// </summary>
		public int iCurrentActiveGIG
		{
			get {return _iCurrentActiveGIG; }
		}

		public NewGameInGame[] GIG_Reels
		{
			set { this.mGIG_Reels = value; }
		}

		public long TotalWinAmount
		{
			get { return this.lTotalWinAmount; }
		}

		public HotShotRevolutionFireAndIceHDSlotCelebrations SlotCelebrationManager
		{
			set { pSlotCelebrationManager = value; }
		}

		public PhantomRect Rect_SymSize
		{
			set { pRect_SymSize = value; }
		}

		public bool pausedBetweenSpin
		{
			set { _pausedBetweenSpin = value; }
		}

		public bool IsBlinking
		{
			get { return _isBlinking; }
		}

		public bool GetIsActive()
		{
			return _isBonusActive;
		}

		/// <summary>
		/// Requires SlotCelebrationManager, Rect_SymSize and GIG_Reels to be set beforehand. It
		/// clears every per-run field so one instance can be reused across triggers.
		/// </summary>
		public void InitBonus(List<HydraSymbol> hydraSymbols, long betAmount)
		{
			pSlotCelebrationManager.SetShowCelebrations(false);
			_isBonusActive = true;

			lBetAmount = betAmount;
			iSubstate = STATE_INITIAL;
			_iCurrentActiveGIG = -1;
			_activePayoutId = -1;
			_currentPayChartId = -1;
			lTotalWinAmount = 0;
			_selectedGigIds.Clear();

			// A fresh array each run, so wins from earlier bonuses never show in ShowWinBox.
			bReelsWon = new bool[15];

			hydraSymbols_GIGsymbols = hydraSymbols;

			for (int i = 0; i < this.hydraSymbols_GIGsymbols.Count; i++)
			{
				PhantomPoint _point1 = this.hydraSymbols_GIGsymbols[i].GetMidPosition();
				// The cell's reel set and payline are centred half a symbol height off the
				// symbol's midpoint in y.
				PhantomPoint pGIGReelCenter = new PhantomPoint(_point1.x, _point1.y - (pRect_SymSize.h * _FLOAT_HALF));
				int iReelIndex = this.hydraSymbols_GIGsymbols[i].SymbolPosition.reel;

				if (!bInstaSpinsEnabled)
				{
					int rowIndex = this.hydraSymbols_GIGsymbols[i].SymbolPosition.row;

					// This assumes rows count from 1, so the row maps to 0..2. For example, reel 2
					// at row 3 gives 2 * 3 + 2 = 8.
					int gigID = (iReelIndex * 3) + ( rowIndex - 1 );
					_selectedGigIds.Add(gigID);

					this.pSprite_GIG_Frame[gigID].SetMidPosition(_point1);
					this.pSprite_GIG_Logos[gigID].SetMidPosition(_point1);
					this.pSprite_GIG_WinBox[gigID].SetMidPosition(_point1);
					this.pSprite_Payline[gigID].SetMidPosition(pGIGReelCenter);
					this.mGIG_Reels[gigID].RepositionWithCenter(pGIGReelCenter);

					this.pSprite_GIG_Frame_Bg[gigID].SetMidPosition(_point1);
				    
					// Every background box is sized from coord rect 6, whatever the cell.
					PhantomRect bgframeRect = this._assetMap_HSRFireAndIce.coordLoader.GetRect(6);
					this.pSprite_GIG_Frame_Bg[gigID].SetDesiredDimensions(bgframeRect.w, bgframeRect.h);

					this.pSprite_GIG_Statics[gigID].SetMidPosition(_point1);
					this.pSprite_GIG_Statics[gigID].SetFadeLevel(_FLOAT1);
				}
			}

			for (int i = 0; i < this.pAccum_WinTxt.Length; i++)
			{
				this.pAccum_WinTxt[i].Reset();
			}

			// Sets every reel in every cell to position 5, so each cell starts from the same stop.
			ResetGIGReelStops();
		}

		/// <summary>
		/// Call this every frame. Nothing happens while the dummy timer still has queued actions,
		/// so each case runs once and queues the wait before the next case.
		/// </summary>
		public void UpdateBonus()
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();

	        if (this.pSprite_DummyTimer.ActionsComplete())
	        {
	            switch (this.iSubstate)
	            {
	                case STATE_INITIAL:
	                    // The one-second pause before the first intro is skipped in insta mode.
	                    if (!bInstaSpinsEnabled)
	                        this.pSprite_DummyTimer.QueueDummyAction(currentTime, 1000f);
	                    
						this._assetMap_HSRFireAndIce.pSample_GIG[1].Loop();

	                    iSubstate = STATE_PLAY_INTRO;
	                    break;
	                case STATE_PLAY_INTRO: 
                    {
	                    // Takes the next symbol off the front. PLAY_OUTRO routes back here only
	                    // while symbols remain, so the list is not empty here.
	                    HydraSymbol gigSymbol = this.hydraSymbols_GIGsymbols[0];
	                    this.hydraSymbols_GIGsymbols.RemoveAt(0);

	                    this._iCurrentActiveGIG = gigSymbol.SymbolPosition.reel;
						this._activePayoutId = gigSymbol.SymbolPosition.reel + 1;
						int rowIndex = gigSymbol.SymbolPosition.row;
						// _iCurrentActiveGIG briefly held the reel and is overwritten here with
						// the cell index. For example, reel 4 at row 2 gives 4 * 3 + 1 = 13.
						int gigID = (_iCurrentActiveGIG * 3) + (rowIndex - 1);
						this._iCurrentActiveGIG = gigID;

	                    if (!bInstaSpinsEnabled)
	                    {
	                        // The chart is shown only when the reel differs from the last chart
	                        // shown. Consecutive symbols on the same reel keep the chart in place
	                        // and skip the voice-over.
	                        if (this._currentPayChartId != gigSymbol.SymbolPosition.reel)
	                        {
	                            this.SetPayChartAmounts(gigSymbol.SymbolPosition.reel);
            		
	                            this._currentPayChartId = gigSymbol.SymbolPosition.reel;
            		
	                            this.pSample_GIG[3].Play();

	                            this.pSprite_GIG_Pays[this._currentPayChartId].SetFadeLevel(1f);
	                            // The chart slides in from off-screen starting 250 ms from now and
	                            // takes 900 ms.
	                            this.pSprite_GIG_Pays[this._currentPayChartId].QueueMoveFromCurrentPosition(currentTime + _PAYCHART_MOVE_DELAY, this._CENTER, _PAY_MOVE_DURATION);

                                this.pSprite_PayFire.SetMidPosition(pPoints_PaychartFire[_currentPayChartId]);
	                            this.pSprite_PayFire.StartAnimation();

	                            this.pSample_GIG_VoiceOver[_currentPayChartId].Play();
	                        }
                		
	                        // The payline blink starts only after the chart's slide duration has
	                        // passed.
	                        currentTime += _PAY_MOVE_DURATION;
	                    }
            		
	                    // BlinkPayline always returns 1000. The dummy action queued next therefore
	                    // ends 1900 ms after now when insta-spins are off.
	                    currentTime += BlinkPayline(this.pSprite_Payline[_iCurrentActiveGIG], currentTime);

	                    if (!bInstaSpinsEnabled)
	                        this.pSprite_DummyTimer.QueueDummyAction(currentTime, _FLOAT0);

	                    iSubstate = STATE_SPIN_REEL;
	                }   break;
	                case STATE_SPIN_REEL:
	                    this.pSprite_PayFire.StopAnimation();

	                    iNumHighGIGLanded = 0;

	                    ShowGIG(this._iCurrentActiveGIG);

	                    // While paused, this case repeats on each call without spinning. Only the
	                    // non-insta branch moves to WAIT_REEL_STOP.
	                    if(!_pausedBetweenSpin)
	                    {
	                        this.mGIG_Reels[this._iCurrentActiveGIG].Spin(500);

	                        if (!bInstaSpinsEnabled)
	                        {
	                            this.pSample_GIG[9].Play();
	                            this.pSprite_DummyTimer.QueueDummyAction(currentTime, _FLOAT0);
	                            iSubstate = STATE_WAIT_REEL_STOP;
	                        }
	                    }
	                    break;	                	
	                case STATE_DO_COUNTUP:
	                {
	                    // The count-up length comes from the celebrations manager, using the bet
	                    // and this cell's win.
	                    float countupDuration = this.pSlotCelebrationManager.GetCountupDurationPublic(this.lBetAmount, this.lReelWinAmount);

	                    if (!bInstaSpinsEnabled)
	                    {
	                        this.pSprite_GIG_WinBox[this._iCurrentActiveGIG].SetFadeLevel(_FLOAT1);
	                        this.pSprite_GIG_WinTxt[this.iCurrentActiveGIG].SetFadeLevel(_FLOAT1);
	                    }

	                    // This meter counts up over countupDuration. AwardRemainingCredits can
	                    // finish it early during the outro.
	                    this.pAccum_WinTxt[this._iCurrentActiveGIG].Add(this.lReelWinAmount, countupDuration, currentTime);

	                    if (!bInstaSpinsEnabled)
	                    {
	                        // Sample 7 plays for the length of the count-up. Sample 8 plays at its
	                        // end, which is also when the timer releases the outro.
	                        this.pSprite_SoundController.QueuePlaySound(currentTime, this.pSample_GIG[7]);
	                        currentTime += countupDuration;
	                        this.pSprite_SoundController.QueueStopSound(currentTime, this.pSample_GIG[7]);
	                        this.pSprite_SoundController.QueuePlaySound(currentTime, this.pSample_GIG[8]);

	                        this.pSprite_DummyTimer.QueueDummyAction(currentTime, _FLOAT0);
	                    }
	                    this.iSubstate = STATE_PLAY_OUTRO;
	                }	break;
	                case STATE_PLAY_OUTRO:
	                    if (!bInstaSpinsEnabled)
	                    {
	                        // The chart leaves only when no symbols remain or the next symbol is
	                        // on a different reel.
	                        if (this.hydraSymbols_GIGsymbols.Count == 0 || this.hydraSymbols_GIGsymbols[0].SymbolPosition.reel != this._currentPayChartId)
	                        {
	                            pSprite_GIG_Pays[_currentPayChartId].QueueMoveFromCurrentPosition(currentTime, pPoint_PaysOutsideScreen, _PAY_MOVE_DURATION);
	                            this.pSprite_GIG_Pays[this._currentPayChartId].QueueFade(currentTime + _PAY_MOVE_DURATION, _FLOAT1, _FLOAT0, _FLOAT0);
	                            // The 900 ms slide and fade fall inside this fixed 2000 ms wait.
	                            currentTime += 2000f;//MAGIC NUMBER
	                            // After the last symbol, the looping sample 1 is stopped and
	                            // sample 2 is played.
	                            if (hydraSymbols_GIGsymbols.Count == 0)
	                            {
	                                pSample_GIG[1].Stop();
	                                pSample_GIG[2].Play();
	                            }

	                            this.pSprite_DummyTimer.QueueDummyAction(currentTime, _FLOAT0);
	                        }
	                    }
						// Ends the top-line pulse started by a three-symbol landing in
						// HandleGigReelLanded.
						this.pSprite_GIG_PayAmounts[0].EndPulseFade(_FLOAT1);
                		
	                    // Loops to the intro for each remaining symbol.
	                    this.iSubstate = hydraSymbols_GIGsymbols.Count == 0 ? STATE_PAY_AND_LEAVE : STATE_PLAY_INTRO;
	                    break;
	                case STATE_PAY_AND_LEAVE:
	                    for (int i = 0; i < mGIG_Reels.Length; i++)
	                    {
		                    if (mGIG_Reels[i].ReelSetForGameInGame.GetIsVisible())
			                    mGIG_Reels[i].ReelSetForGameInGame.SetIsActive(false);
	                    }
						PhantomPoint currPos_progMeter;
						PhantomPoint targetPos_progMeter;
						int reelID = 0;

						// A cell's reel group is its index / 3. Any cell whose winnings reach bet
						// times that chart's top multiplier nudges its progressive meter 0.05 in y
						// over 500 ms. For example, a bet of 100 on reel 1 needs 100 * 50 = 5000.
						for(int i=0; i< _selectedGigIds.Count; i++)
						{
							reelID = (int)Mathf.Floor(_selectedGigIds[i] / 3);

							if (mGIG_Reels[_selectedGigIds[i]].CalculateAndGetWinnings() >= lBetAmount * iPaychartMultipliers[reelID][0])
							{
								currPos_progMeter = _slotGame_HSRFireAndIce.pSprites_ProgFontMeters[reelID].GetPosition();
								targetPos_progMeter = new PhantomPoint(currPos_progMeter.x, currPos_progMeter.y + .05f);

								_slotGame_HSRFireAndIce.pSprites_ProgFontMeters[reelID].EndPulseFade(1f);
								_slotGame_HSRFireAndIce.pSprites_ProgFontMeters[reelID].QueueMove(currentTime, targetPos_progMeter, currPos_progMeter, 500);
							}
						}

	                    // The bonus is marked inactive here only when insta-spins are off.
	                    if (!bInstaSpinsEnabled)
	                    {
	                        this.pSprite_DummyTimer.QueueDummyAction(currentTime, _FLOAT0);
	    					_isBonusActive = false;
	                    }
	                    this.iSubstate = STATE_LIMBO;
	                    break;
	            }
	        }
		}

		/// <summary>
		/// When insta-spins are off, shows the win box and text of every cell flagged in bReelsWon,
		/// and the payline of every cell whose reel set is visible.
		/// </summary>
		public void ShowWinBox()
		{
			if (!bInstaSpinsEnabled)
			{
				for (int i = 0; i < this.bReelsWon.Length; i++)
				{
					if (this.bReelsWon[i])
					{
						this.pSprite_GIG_WinBox[i].SetFadeLevel(_FLOAT1);
						this.pSprite_GIG_WinTxt[i].SetFadeLevel(_FLOAT1);
					}

					if(this.mGIG_Reels[i].ReelSetForGameInGame.GetIsVisible())
						this.pSprite_Payline[i].SetFadeLevel(_FLOAT1);
				}
			}
		}

		/// <summary>
		/// Callers poll this after UpdateBonus. It turns true only after PAY_AND_LEAVE's final wait
		/// has run.
		/// </summary>
		public bool IsFinished()
		{
			return (iSubstate == STATE_LIMBO && this.pSprite_DummyTimer.ActionsComplete());
		}

		/// <summary>
		/// When insta-spins are off, hides the win box, win text and payline of all fifteen cells,
		/// whether or not they were used.
		/// </summary>
		public void HideWinBox()
		{
			if (!bInstaSpinsEnabled)
			{
				for (int i = 0; i < this.pSprite_GIG_WinBox.Length; i++)
				{
					this.pSprite_GIG_WinBox[i].SetFadeLevel(_FLOAT0);
					this.pSprite_GIG_WinTxt[i].SetFadeLevel(_FLOAT0);
					this.pSprite_Payline[i].SetFadeLevel(_FLOAT0);
				}
			}
		}

		private void ResetGIGReelStops()
		{
			for (int i = 0; i < this.mGIG_Reels.Length; i++)
			{
				for (int j = 0; j < this.mGIG_Reels[i].ReelSetForGameInGame.GetNumberOfReels(); j++)
				{
					this.mGIG_Reels[i].ReelSetForGameInGame.GetReel(j).SetReelPosition(5);
				}
			}
		}

		/// <summary>
		/// Work happens only the first time a cell's reel set is not visible. This swaps the cell's
		/// static art for its frame, background and logo, so a cell reached again later is left as
		/// it is.
		/// </summary>
		private void ShowGIG(int gigID)
		{
			if (!this.mGIG_Reels[gigID].ReelSetForGameInGame.GetIsVisible())
			{
				this.pSprite_GIG_Statics[gigID].SetFadeLevel(0);
				// Insta mode passes 0.0001 and normal mode passes 0.
				this.mGIG_Reels[gigID].QueueActivation((bInstaSpinsEnabled) ? 0.0001f : 0f);
				this.pSprite_GIG_Frame[gigID].SetFadeLevel(1f);
				this.pSprite_GIG_Frame_Bg[gigID].SetFadeLevel(1f);
				this.pSprite_GIG_Logos[gigID].SetFadeLevel(1f);
			}
		}

		/// <summary>
		/// Queues five fades 250 ms apart (in, out, in, out, in), so the line ends visible. It
		/// returns 1000 in both modes, although nothing is queued in insta mode.
		/// </summary>
		private float BlinkPayline(PhantomSprite spritePayline, float fTime)
		{
			if (!bInstaSpinsEnabled)
			{
				spritePayline.QueueFade(fTime, 0f, 1f, 0f);
				fTime += _BLINK;
                spritePayline.QueueFade(fTime, 1f, 0f, 0f);
                fTime += _BLINK;
                spritePayline.QueueFade(fTime, 0f, 1f, 0f);
                fTime += _BLINK;
                spritePayline.QueueFade(fTime, 1f, 0f, 0f);
                fTime += _BLINK;
                spritePayline.QueueFade(fTime, 0f, 1f, 0f);
			}

	        return 1000f;
		}

		/// <summary>
		/// Queues a repeating fade on the paylines of all opened cells, and on the win box and text
		/// of cells that paid. It starts 2000 ms from now.
		/// </summary>
		public void StartBlinking()
		{
			_isBlinking = true;
			float currTime = PhantomUtil.PhantomGetTimeMS();

			for(int i=0; i< _selectedGigIds.Count; i++)
			{
				pSprite_Payline[_selectedGigIds[i]].SetPulseFade(
						currTime + 2000, // add little delay to count up the meter
						1f,   // start fade
						0, 	  // target fade
						1000, // fade in speed
						1000, // fade out speed
						0);   // duration

				if (mGIG_Reels[_selectedGigIds[i]].CalculateAndGetWinnings() > 0)
				{
				
					pSprite_GIG_WinBox[_selectedGigIds[i]].SetPulseFade(
						currTime+ 2000, // add little delay to count up the meter
						1f,   // start fade
						0, 	  // target fade
						1000, // fade in speed
						1000, // fade out speed
						0);   // duration

					pSprite_GIG_WinTxt[_selectedGigIds[i]].SetPulseFade(
						currTime + 2000,// add little delay to count up the meter
						1f,   // start fade
						0, 	  // target fade
						1000, // fade in speed
						1000, // fade out speed
						0);   // duration
				}
			}
		}

		/// <summary>
		/// Sets _isBlinking to true only for a fade level of 1. Reset passes 0, which hides the
		/// paylines of opened cells. For paying cells it also clears the flame, puts the
		/// progressive meter back and stops its pulse.
		/// </summary>
		public void EndPulseFade(float fadeLevel = 1f)
		{
			_isBlinking = (fadeLevel == 1f);

			for(int i=0; i< _selectedGigIds.Count; i++)
			{
				pSprite_Payline[_selectedGigIds[i]].EndPulseFade(fadeLevel);

				if (mGIG_Reels[_selectedGigIds[i]].CalculateAndGetWinnings() > 0)
				{
					pSprite_GIG_WinBox[_selectedGigIds[i]].EndPulseFade(fadeLevel);
					pSprite_GIG_WinTxt[_selectedGigIds[i]].EndPulseFade(fadeLevel);
					int reelId = (int)Mathf.Floor(_selectedGigIds[i] / 3);
					_slotGame_HSRFireAndIce.pSprites_FlameBehindLogos[reelId].SetFadeLevel(0);
					this.ResetProgFontMetersPosition(reelId);
					_slotGame_HSRFireAndIce.pSprites_ProgFontMeters[reelId].EndPulseFade(1f);
					pSprite_GIG_PayAmounts[0].EndPulseFade(1f);
				}
			}
		}

		private void ResetProgFontMetersPosition(int BGReelID)
		{
			// The meter's home point is coord index 29 - reel. For example, reel 0 uses 29 and
			// reel 4 uses 25.
			PhantomPoint currentProgFontPosition = _assetMap_HSRFireAndIce.coordLoader.GetMidPoint( 29-BGReelID);
			_slotGame_HSRFireAndIce.pSprites_ProgFontMeters[BGReelID].SetPosition(currentProgFontPosition.x, currentProgFontPosition.y);
		}

		/// <summary>
		/// Acts only during the outro state. It completes the current cell's count-up, writes the
		/// final formatted value, and clears the timer and sound queues, so the outro can run on
		/// the next UpdateBonus without waiting for the count-up.
		/// </summary>
		public void AwardRemainingCredits()
		{
			if (iSubstate == STATE_PLAY_OUTRO)
			{
				float currentTime = PhantomUtil.PhantomGetTimeMS();
				this.pAccum_WinTxt[_iCurrentActiveGIG].AwardRemainingCredits();
				this.pAccum_WinTxt[_iCurrentActiveGIG].pSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.pAccum_WinTxt[_iCurrentActiveGIG].GetCurrentValue(), true, (lBetAmount >= 100), true, 1, true));

				this.pSprite_DummyTimer.ClearActionsQueue();
	            this.pSprite_SoundController.ClearActionsQueue();

	            this.pSprite_SoundController.QueueStopSound(currentTime, this.pSample_GIG[7]);
	            this.pSprite_SoundController.QueuePlaySound(currentTime, this.pSample_GIG[8]);
	            this.iSubstate = STATE_PLAY_OUTRO;
	        }
		}

		/// <summary>
		/// Returns a delay in ms: 1500 while two top symbols are counted, otherwise 500. Row
		/// position 2 of the landed reel decides whether a top symbol landed.
		/// </summary>
		public float HandleGigReelLanded(HydraSlotReel hSlotReel)
		{
			int iReelID = hSlotReel.GetSlotReelID();

			float fReturn = 500f;

			this.pSample_GIG[10].Play();

			// MULTIPLE GIG
            if (_iCurrentActiveGIG + 4 >= 7 && _iCurrentActiveGIG + 4 <= 9)
            {
                switch (iReelID)
                {
                    case 0:
                    case 2:
                        if (hSlotReel.GetSymbolImageIndex(2) == 0)
                            iNumHighGIGLanded++;
                        break;
                    case 1:
                        if (hSlotReel.GetSymbolImageIndex(2) == 5)
                            iNumHighGIGLanded++;
                        break;
                }
            }
	        else if (hSlotReel.GetSymbolImageIndex(2) == 0)
	            iNumHighGIGLanded++;


	        // The anticipation sound starts when a second top symbol lands.
	        if (iNumHighGIGLanded == 2)
	            _assetMap_HSRFireAndIce.pSample_ReelAnticipate.Play();

	        // Three top symbols light the flame for this cell's reel, pulse the first pay amount
	        // line and play sample 4. The count then goes back to 0, so the return below stays 500
	        // for that landing.
	        if (iNumHighGIGLanded == 3)
	        {
				_slotGame_HSRFireAndIce.pSprites_FlameBehindLogos[_iCurrentActiveGIG / 3].SetFadeLevel(1);
				_slotGame_HSRFireAndIce.pSprites_FlameBehindLogos[_iCurrentActiveGIG / 3].StartAnimation();
				pSprite_GIG_PayAmounts[0].SetPulseFade(PhantomUtil.PhantomGetTimeMS(), _FLOAT1, _FLOAT0, _BLINK * 4, _BLINK 	* 2, _FLOAT0);
	            pSample_GIG[4].Play();
	            iNumHighGIGLanded = 0;
	        }

	        if (iNumHighGIGLanded > 1)
	            fReturn = 1500f;

	        // When reel 2 lands, any anticipation sound still playing is stopped.
	        if (iReelID == 2 && _assetMap_HSRFireAndIce.pSample_ReelAnticipate.IsPlaying())
	            _assetMap_HSRFireAndIce.pSample_ReelAnticipate.Stop();

	        return fReturn;
		}

		/// <summary>
		/// Reads the finished cell's winnings and picks the next state: count-up for a win,
		/// otherwise straight to the outro.
		/// </summary>
		public void SpinCompleteGIG()
		{
			float propagateTime = PhantomUtil.PhantomGetTimeMS();
			this.pSample_GIG[9].Stop();

			lReelWinAmount = mGIG_Reels[_iCurrentActiveGIG].CalculateAndGetWinnings();

			if(bInstaSpinsEnabled)
			{
				// In insta mode the result is broadcast at once, with a payout id of 100 + (reel +
				// 1), which gives 101..105.
				SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(lReelWinAmount, 0, false, false, (100 + GetActivePayoutId())));
			}
			if (lReelWinAmount > 0)
			{
				this.bReelsWon[this._iCurrentActiveGIG] = true;
				this.lTotalWinAmount += this.lReelWinAmount;
				iSubstate = STATE_DO_COUNTUP;

				// Start blinking if one of the reels land correctly in correct place.
				for(int i=0; i< _selectedGigIds.Count; i++)
				{
					int reelId = (int)Mathf.Floor(_selectedGigIds[i] / 3);
					// Every opened cell is checked against its chart's top award, so a cell that
					// paid it on an earlier spin keeps its meter pulsing.
					if (mGIG_Reels[_selectedGigIds[i]].CalculateAndGetWinnings() 
						>= lBetAmount * iPaychartMultipliers[reelId][0])
					{
						_slotGame_HSRFireAndIce.pSprites_ProgFontMeters[reelId].EndPulseFade(1f);
					}
				}

				for(int i=0; i< _selectedGigIds.Count; i++)
				{
					int reelId = (int)Mathf.Floor(_selectedGigIds[i] / 3);
					if (mGIG_Reels[_selectedGigIds[i]].CalculateAndGetWinnings() 
						>= lBetAmount * iPaychartMultipliers[reelId][0])
					{
						_slotGame_HSRFireAndIce.pSprites_ProgFontMeters[reelId].SetPulseFade(
							PhantomUtil.PhantomGetTimeMS(),
							1f,
							0f,
							1000,
							500,
							0);

					}
				}
				// When insta-spins are off, the count-up waits one second after the spin
				// completes.
				propagateTime += 1000f;
				if (!bInstaSpinsEnabled)
	        		this.pSprite_DummyTimer.QueueDummyAction(propagateTime, _FLOAT0);
			}
	        else
	        {
		        iSubstate = STATE_PLAY_OUTRO;
	        }
		}

		/// <summary>
		/// Clears blinking and hides every cell's frame, background, logo, win box, text and
		/// payline, and turns off visible reel sets. Sample 2 keeps playing when free spins follow.
		/// </summary>
		public void Reset(bool doingFreeSpins)
		{
			EndPulseFade(0);
			
			for (int i = 0; i < this.mGIG_Reels.Length; i++)
			{
				if (this.mGIG_Reels[i].ReelSetForGameInGame.GetIsVisible())
				{
					this.mGIG_Reels[i].ReelSetForGameInGame.SetIsVisible(false);
					this.mGIG_Reels[i].ReelSetForGameInGame.SetIsActive(false);
				}
				this.mGIG_Reels[i].ClearWinningLines();

				// HIDE BONUS STUFF IF TURNED ON
				this.pSprite_GIG_Frame[i].SetFadeLevel(0);
				this.pSprite_GIG_Frame_Bg[i].SetFadeLevel(0);
				this.pSprite_GIG_Logos[i].SetFadeLevel(0);
				this.pSprite_GIG_WinBox[i].SetFadeLevel(0);
				this.pSprite_GIG_WinTxt[i].SetFadeLevel(0);
				this.pSprite_Payline[i].SetFadeLevel(0);
			}

			if (this.pSample_GIG[2].IsPlaying() && !doingFreeSpins)
				this.pSample_GIG[2].Stop();
		}

		public void DeInit()
		{
		}

		/// <summary>
		/// Advances timers, fire, reels, count-up meters and queued sounds. The cell sprites
		/// themselves are advanced in DrawSprites instead.
		/// </summary>
		public void Update()
		{
			this.pSprite_DummyTimer.Update();
			this.pSprite_PayFire.Update();
			// Each machine's reels, and its spin-complete callback once they stop.
			for (int i = 0; i < this.mGIG_Reels.Length; i++)
				this.mGIG_Reels[i].UpdateReelSetOwnedByGameInGame();

			for (int i = 0; i < this.pAccum_WinTxt.Length; i++)
				this.pAccum_WinTxt[i].Update(SlotMachineDenominations.PENNY, false, lBetAmount);

			this.pSprite_SoundController.Update();
		}

		/// <summary>
		/// Drawn before Draw so the static art and background boxes sit under the reels.
		/// </summary>
		public void PreDraw()
		{
			DrawSprites(pSprite_GIG_Statics);
			DrawSprites(pSprite_GIG_Frame_Bg);
		}

		public void Draw()
		{
			for (int i = 0; i < this.mGIG_Reels.Length; i++)
	            this.mGIG_Reels[i].RenderReelSetOwnedByGameInGame();

	        DrawSprites(this.pSprite_GIG_Frame);
	        DrawSprites(this.pSprite_GIG_Logos);
	        DrawSprites(this.pSprite_GIG_WinBox);
	        DrawSprites(this.pSprite_Payline);

	        // Only the pay charts are clipped to the enlarged reel frame, which hides them while
	        // they sit at the off-screen point.
	        DrawUtils.SetClipRect(this.pRect_ReelFrame);

	        DrawSprites(this.pSprite_GIG_Pays);

	        DrawUtils.UnSetClipRect();

            // The fire is drawn after the clip is removed, so it can show outside the frame.
            pSprite_PayFire.Draw();
		}

		/// <summary>
		/// Updates each sprite just before drawing it, so these arrays animate only while Draw or
		/// PreDraw is being called.
		/// </summary>
		private void DrawSprites(PhantomSprite[] sprites)
		{
			for (int i = 0; i < sprites.Length; i++)
			{
				sprites[i].Update();
				sprites[i].Draw();
			}
		}

		private void SetPayChartAmounts(int iCurrentPayChart)
		{
			if (!bInstaSpinsEnabled)
			{
				for (int i = 0; i < this.iPaychartMultipliers[iCurrentPayChart].Length; i++)
				{
					this.pSprite_GIG_PayAmounts[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.lBetAmount * this.iPaychartMultipliers[iCurrentPayChart][i], true, (lBetAmount >= 100), false, 1, true));
				}
			}
		}

		/// <summary>
		/// Charts 0 and 1 have 7 and 10 lines, and charts 2 to 4 have 9.
		/// </summary>
		private void InitPayChartWinAmounts()
		{
			this.iPaychartMultipliers = new int[5][];
			this.iPaychartMultipliers[0] = new int[7]{10, 10, 5, 2, 4, 3, 1};
			this.iPaychartMultipliers[1] = new int[10]{50, 25, 15, 10, 5, 5, 4, 3, 2, 1};
			this.iPaychartMultipliers[2] = new int[9]{100, 25, 20, 15, 3, 10, 5, 2, 1};
			this.iPaychartMultipliers[3] = new int[9]{1000, 20, 15, 10, 3, 5, 4, 2, 1};
			this.iPaychartMultipliers[4] = new int[9]{10000, 25, 15, 10, 5, 3, 2, 1, 1};

			// Each layer list matches its chart's multiplier count, so line i of any chart shows
			// shared amount sprite i.
			this.ReplaceGIGPaysLayers(0, new int[7]{31, 32, 33, 34, 35, 36, 37});
			this.ReplaceGIGPaysLayers(1, new int[10]{34, 35, 36, 37, 38, 39, 40, 41, 42, 43});
			this.ReplaceGIGPaysLayers(2, new int[9]{33, 34, 35, 36, 37, 38, 39, 40, 41});
			this.ReplaceGIGPaysLayers(3, new int[9]{33, 34, 35, 36, 37, 38, 39, 40, 41});
			this.ReplaceGIGPaysLayers(4, new int[9]{33, 34, 35, 36, 37, 38, 39, 40, 41});
		}

		/// <summary>
		/// Puts amount sprite i into layer payLayers[i] of chart iGIGReelID.
		/// </summary>
		private void ReplaceGIGPaysLayers(int iGIGReelID, int[] payLayers)
		{
			for (int i = 0; i < payLayers.Length; i++)
				this.pSprite_GIG_Pays[iGIGReelID].GetAEComp().ReplaceLayerWithPhantomSprite(payLayers[i], this.pSprite_GIG_PayAmounts[i], false);
		}
	}
}
