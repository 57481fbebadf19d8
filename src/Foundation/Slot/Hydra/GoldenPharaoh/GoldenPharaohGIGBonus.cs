/*
 * Runs a chain of small bonus reel games on top of the main slot, one for each triggering symbol
 * passed to InitBonus. InitBonus stores the bet and the symbol list, places each game's frame, win
 * boxes, jackpot meter, paytable and payline sprites around its symbol, and lays out that game's
 * reel set. UpdateBonus then drives a state machine that moves to its next state only when
 * pSprite_DummyTimer has no queued actions left, so each state sets its own delay by queuing a
 * dummy action. The states run intro, spin, wait, count-up and outro for each symbol, then pay and
 * leave. Symbols are taken from the front of the stored list, and the reel index of each symbol
 * selects the per-game sprites and mGIG_Reels entry through _iCurrentActiveGIG. Update and Draw
 * must run every frame, and IsFinished reports completion once the machine reaches STATE_LIMBO and
 * the timer queue has drained.
 */
using System;
using System.Collections.Generic;
using MergeData;
using UnityEngine;
using UnityEngine.UI;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
    /// <summary>
    /// IL2CPP runtime null, array-bounds and divide-by-zero checks are turned off for every member
    /// of this class.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GoldenPharaohGIGBonus
    {
        /// <summary>
        /// Set by BlinkPaylineAfterWin before it calls GetWinningLineSymbolIndex;
        /// PaychartHighlighter reads it to choose between two highlighter slots for symbol indices
        /// 17 to 20.
        /// </summary>
        private bool IsJackpot = false;
        /// <summary>
        /// Fixed at construction and passed to every accumulator, to its per-frame Update and to
        /// the number formatting in AwardRemainingCredits.
        /// </summary>
        private bool _bShowAsCash;
        /// <summary>
        /// Set to true by InitBonus and cleared only by IsFinished, on the call that returns true.
        /// </summary>
        public bool IsGigActiveinClebration = false;
        /// <summary>
        /// Reset to 0 at each intro; PlayJackpotBlink plays the jackpot sample only while it is 0,
        /// so the sample plays at most once per mini game however many lines blink.
        /// </summary>
        private int iPlaySoundOnce = 0;
        /// <summary>
        /// Id of the repeating timer started in STATE_DO_COUNTUP; ClearActionForPayline stops it.
        /// </summary>
        private int nRecyclePaylinesTimerId;        
		/// <summary>
		/// Each jackpot icon array has one sprite per mini game slot. PlayJackpotMeterWithIcon
		/// blinks array A, B, C or D when symbol index 17, 18, 19 or 20 appears three times on one
		/// winning line.
		/// </summary>
		private PhantomSprite[] pSprite_GIG_JackpotIconA;        
		private PhantomSprite[] pSprite_GIG_JackpotIconB;        
		private PhantomSprite[] pSprite_GIG_JackpotIconC;        
		private PhantomSprite[] pSprite_GIG_JackpotIconD;        
		private PhantomSprite[] pSprite_GIG_JackpotText;        
		private const float _FLOAT0 = 0f;
		private const float _FLOAT1 = 1f;
		private const float _FLOAT_HALF = 0.5f;
		/// <summary>
		/// Placeholder position for sprites that InitBonus moves next to their symbol.
		/// </summary>
		private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
		private const float _PAY_MOVE_DURATION = 1500f;
		/// <summary>
		/// A full run goes INITIAL, PLAY_INTRO, SPIN_REEL, WAIT_REEL_STOP, DO_COUNTUP and
		/// PLAY_OUTRO. PLAY_OUTRO then returns to PLAY_INTRO while symbols remain, or goes to
		/// PAY_AND_LEAVE and then LIMBO. LIMBO has no case in UpdateBonus, so it stays idle there.
		/// </summary>
		private const int STATE_INITIAL = 0;
		private const int STATE_PLAY_INTRO = 1;
		private const int STATE_SPIN_REEL = 2;
		private const int STATE_WAIT_REEL_STOP = 3;
		private const int STATE_DO_COUNTUP = 4;
		private const int STATE_PLAY_OUTRO = 5;
		private const int STATE_PAY_AND_LEAVE = 6;
		private const int STATE_LIMBO = 7;
		private GoldenPharaohSlotGame goldenPharaohSlotGame;
		private GoldenPharaohAssetMap assetmap_GP;
		/// <summary>
		/// Never drawn; its queued dummy actions serve as the clock of UpdateBonus, and Update
		/// advances it each frame.
		/// </summary>
		private PhantomSprite pSprite_DummyTimer;
		public PhantomSprite pSprite_SoundTimer;
		/// <summary>
		/// Arrays of five are indexed by the reel index of a triggering symbol, so those indices
		/// must stay within 0 to 4.
		/// </summary>
		private PhantomSprite[] pSprite_GIG_Frame;
		private PhantomSprite[] pSprite_GIG_TriggerAnim;
		private PhantomSprite[] pSprite_PayTable;
		private PhantomSprite[] pSprite_GIG_WinBox;
		private PhantomSprite[] pSprite_GIG_WinBoxUpper;
		private PhantomSprite[] pSprite_GIG_WinTxt;
		/// <summary>
		/// Indexed as [game slot][shape]. Shapes 0 to 2 share one texture, and shapes 3 and 4 use
		/// two others; ShowPayLineAfterWin picks the shape from the rows of a winning line.
		/// </summary>
		private PhantomSprite[][] pSprite_Payline;
		/// <summary>
		/// Twelve highlighter sprites are shared by all five paytables; PaychartHighlighter returns
		/// which one is in use.
		/// </summary>
		private PhantomSprite[] pSprite_GIG_Paytable_Highlighter;
		/// <summary>
		/// One accumulator per game slot counts up the text of the matching pSprite_GIG_WinTxt.
		/// </summary>
		private CreditAccumulator[] pAccum_WinTxt;
		private int iSubstate;
		private bool bGIGSpinning = false;
		/// <summary>
		/// Stays -1 until the first PLAY_INTRO sets it to the reel index of the popped symbol;
		/// after that it indexes every per-game array and mGIG_Reels.
		/// </summary>
		private int _iCurrentActiveGIG = -1;
        public int iCurrentActiveGIG { get { return _iCurrentActiveGIG; } }
		/// <summary>
		/// Parallel stacks: GIGReelScaleUpAnimation pushes a reel set and its midpoint, and
		/// GIGReelScaleDownAnimation reads the last pair. ResetGIGOutroTextures clears both, so the
		/// first intro of the next bonus plays no outro.
		/// </summary>
		private System.Collections.Generic.List<HydraReelSet> GIGActiveReelSet = new System.Collections.Generic.List<HydraReelSet>();
		private System.Collections.Generic.List<PhantomPoint> GigReelSetMidPoint = new System.Collections.Generic.List<PhantomPoint>();
		private PhantomSprite spriteGIGOverlay;
		/// <summary>
		/// Position of the winning line that ShowPayLineAfterWin shows; reset to -1 at each intro
		/// so the first shown line is 0.
		/// </summary>
		private int iCurrentIndex = -1;
		/// <summary>
		/// Holds the caller's list itself, not a copy; PLAY_INTRO removes from its front.
		/// </summary>
		private System.Collections.Generic.List<HydraSymbol> hydraSymbols_GIGsymbols = new System.Collections.Generic.List<HydraSymbol>();
		private long lBetAmount = 0L;
		/// <summary>
		/// Win of the current mini game spin, written only by SpinCompleteGIG and read by the
		/// count-up.
		/// </summary>
		private long lReelWinAmount = 0L;
		/// <summary>
		/// Clip rectangles that Draw applies around each paytable.
		/// </summary>
		private PhantomRect[] pRect_Paytable;
        private PhantomRect[] pRect_GiGReel;
        /// <summary>
        /// Must be set through GIG_Reels before InitBonus, UpdateBonus or Draw, and must not hold
        /// more than five entries, because those methods use its length to index the five-slot
        /// sprite arrays.
        /// </summary>
        private NewGameInGame[] mGIG_Reels;
        public NewGameInGame[] GIG_Reels { set { mGIG_Reels = value; } }
	    /// <summary>
	    /// Sum of the positive spin wins across all mini games of one bonus; InitBonus resets it.
	    /// </summary>
	    private long lTotalWinAmount = 0L;
        public long TotalWinAmount { get { return lTotalWinAmount; } }
        private GoldenPharaohCelebrations pSlotCelebrationManager;
        public GoldenPharaohCelebrations SlotCelebrationManager { set { pSlotCelebrationManager = value; } }
        /// <summary>
        /// Must be set before InitBonus, which uses its height to place each reel set.
        /// </summary>
        private PhantomRect pRect_SymSize;
        public PhantomRect Rect_SymSize { set { pRect_SymSize = value; } }
        /// <summary>
        /// While true, STATE_SPIN_REEL does not change state, so UpdateBonus re-enters it on every
        /// call until the flag clears.
        /// </summary>
        private bool _pausedBetweenSpin = false;
        public bool pausedBetweenSpin { set { _pausedBetweenSpin = value; } }
		private bool bCheatShowGIGs = false;
        public bool CheatShowGIGs { set { bCheatShowGIGs = value; } }
        /// <summary>
        /// Reinitialised in InitBonus and reused by the count-up to schedule
        /// ClearActionForCelebration.
        /// </summary>
        private int iCelebrationTimerId = 1;

        /// <summary>
        /// Creates fixed counts of sprites: five of each per-game sprite and twelve paytable
        /// highlighters. The arguments must supply at least five paytable compositions, four
        /// jackpot icon textures and three payline textures.
        /// </summary>
        public GoldenPharaohGIGBonus(PhantomTexture pTextureFrame, PhantomTexture pTextureWinBox, PhantomFont fontWin, PhantomFont fontProg, AnimatingAEComposition[] aeComp_Pychart, GoldenPharaohAssetMap assetMap_GP, PhantomTexture pTexture_GIG_Paytable_Highlighter, GoldenPharaohSlotGame _goldenPharaohSlotGame, PhantomTexture[] pTexturePayline, AnimatingAEComposition aeCompGIGTrigger, PhantomParticleSystem particleGIG, PhantomTexture pTextureJackpotText, PhantomTexture[] pTextureJackpotIcons, bool showAscash)
        {
			// Layer number in each trigger composition that is replaced by its own particle sprite
			// below.
			int iGIGTriggerParticle = 11;
            _bShowAsCash = showAscash;
            // Only the first entry is read, offset by the loop index, so slot 2 uses rect 38 + 2 =
            // 40; InitBonus places paytables with the same 38 + index rects.
            int[] iPayTableLayers = new int[]{38, 39, 40, 41, 42};
			goldenPharaohSlotGame = _goldenPharaohSlotGame;
			assetmap_GP = assetMap_GP;
			pSprite_GIG_Frame = new PhantomSprite[5];
			pSprite_GIG_TriggerAnim = new PhantomSprite[5];
			pSprite_GIG_WinBox = new PhantomSprite[5];
			pSprite_GIG_WinBoxUpper = new PhantomSprite[5];
			pSprite_GIG_WinTxt = new PhantomSprite[5];
			pSprite_Payline = new PhantomSprite[5][];
			pAccum_WinTxt = new CreditAccumulator[5];
            pSprite_GIG_Paytable_Highlighter = new PhantomSprite[12];
			pSprite_PayTable = new PhantomSprite[5];
			pRect_Paytable = new PhantomRect[5];
            pRect_GiGReel = new PhantomRect[5];
            //for Jackpot Meter
            pSprite_GIG_JackpotText = new PhantomSprite[5];
            pSprite_GIG_JackpotIconA = new PhantomSprite[5];
            pSprite_GIG_JackpotIconB = new PhantomSprite[5];
            pSprite_GIG_JackpotIconC = new PhantomSprite[5];
            pSprite_GIG_JackpotIconD = new PhantomSprite[5];
            //----END----
			pSprite_DummyTimer = new PhantomSprite();
			pSprite_SoundTimer = new PhantomSprite();
			spriteGIGOverlay = new PhantomSprite();
			int iLoop;
			// Scaled by 100 so the overlay spans far past its texture; the intro and outro states
			// fade it between 0 and 0.5.
			spriteGIGOverlay = PhantomSpriteFactory.CreateTextureSprite(assetMap_GP.pTexture_GIG_BlackOverlay, assetMap_GP.coordLoader_GP.GetRect(0).Center(), 0f);
			spriteGIGOverlay.SetScale(100f);
			// Highlighters keep the placeholder position because EnablePayTableHelighter places
			// them by swapping them into a paytable composition layer.
			for( iLoop = 0; iLoop < 12; iLoop++ )
			{
				pSprite_GIG_Paytable_Highlighter[iLoop] = PhantomSpriteFactory.CreateTextureSprite(pTexture_GIG_Paytable_Highlighter, _CENTER, 0f);
			}

			for( iLoop = 0; iLoop < 5; iLoop++ )
			{
                pRect_Paytable[iLoop] = assetmap_GP.coordLoader_GP.GetRect(iPayTableLayers[0] + iLoop);

                pRect_GiGReel[iLoop] = assetmap_GP.coordLoader_GP.GetRect(26 + iLoop);

                // Each slot receives its own Clone() of the paytable and trigger compositions, and
                // later layer replacements are made on these per-slot sprites.
                pSprite_PayTable[iLoop] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Pychart[iLoop].Clone(), _CENTER, 0f);

				pSprite_GIG_TriggerAnim[iLoop] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompGIGTrigger.Clone(), _CENTER, 0f);
				pSprite_GIG_TriggerAnim[iLoop].GetAEComp().ReplaceLayerWithPhantomSprite(iGIGTriggerParticle, PhantomSpriteFactory.CreateParticleSprite(assetmap_GP.particle_WildFGLoop.Clone(), _CENTER, 1f, true, true), false);

				pSprite_GIG_Frame[iLoop] = PhantomSpriteFactory.CreateTextureSprite(pTextureFrame, _CENTER, 0f);

               
                //for Jackpot Meter
                pSprite_GIG_JackpotIconA[iLoop] = PhantomSpriteFactory.CreateTextureSprite(pTextureJackpotIcons[0], new PhantomPoint(0f, 0f), 1f);
                // Jackpot icons are shrunk to 0.4; InitBonus gives all four icons of a slot the
                // same midpoint.
                pSprite_GIG_JackpotIconA[iLoop].SetScale(0.4f);

                pSprite_GIG_JackpotIconB[iLoop] = PhantomSpriteFactory.CreateTextureSprite(pTextureJackpotIcons[1], new PhantomPoint(0f, 0f), 1f);
                pSprite_GIG_JackpotIconB[iLoop].SetScale(0.4f);

                pSprite_GIG_JackpotIconC[iLoop] = PhantomSpriteFactory.CreateTextureSprite(pTextureJackpotIcons[2], new PhantomPoint(0f, 0f), 1f);
                pSprite_GIG_JackpotIconC[iLoop].SetScale(0.4f);

                pSprite_GIG_JackpotIconD[iLoop] = PhantomSpriteFactory.CreateTextureSprite(pTextureJackpotIcons[3], new PhantomPoint(0f, 0f), 1f);
                pSprite_GIG_JackpotIconD[iLoop].SetScale(0.4f);

                // The lower and upper win boxes share one texture and start at the centres of
                // rects 30 and 31 until InitBonus moves them.
                pSprite_GIG_WinBox[iLoop] = PhantomSpriteFactory.CreateTextureSprite(pTextureWinBox, assetmap_GP.coordLoader_GP.GetRect(30).Center(), 0f);				
                pSprite_GIG_WinBoxUpper[iLoop] = PhantomSpriteFactory.CreateTextureSprite(pTextureWinBox, assetmap_GP.coordLoader_GP.GetRect(31).Center(), 0f);
                pSprite_GIG_JackpotText[iLoop] = PhantomSpriteFactory.CreateTextureSprite(pTextureJackpotText, _CENTER, 0f);
                //----END----
                pSprite_GIG_WinTxt[iLoop] = PhantomSpriteFactory.CreateFontSprite(fontWin, _CENTER, 1f, string.Empty, 0.12f);
				pSprite_GIG_WinTxt[iLoop].SetFadeLevel(0f);
				pAccum_WinTxt[iLoop] = new CreditAccumulator(pSprite_GIG_WinTxt[iLoop]);
                // Every accumulator uses abbreviated money strings and the cash setting given to
                // the constructor.
                pAccum_WinTxt[iLoop].SetUsesAbbreviatedMoneyString(true);
                pAccum_WinTxt[iLoop].ShowAsCash = _bShowAsCash;

				// Shapes 0, 1 and 2 use payline texture 0, shape 3 uses texture 2 and shape 4 uses
				// texture 1.
				pSprite_Payline[iLoop] = new PhantomSprite[5];
				pSprite_Payline[iLoop][0] = PhantomSpriteFactory.CreateTextureSprite(pTexturePayline[0], _CENTER, 0f);
				pSprite_Payline[iLoop][1] = PhantomSpriteFactory.CreateTextureSprite(pTexturePayline[0], _CENTER, 0f);
				pSprite_Payline[iLoop][2] = PhantomSpriteFactory.CreateTextureSprite(pTexturePayline[0], _CENTER, 0f);
				pSprite_Payline[iLoop][3] = PhantomSpriteFactory.CreateTextureSprite(pTexturePayline[2], _CENTER, 0f);
				pSprite_Payline[iLoop][4] = PhantomSpriteFactory.CreateTextureSprite(pTexturePayline[1], _CENTER, 0f);
			}
               
		}

        /// <summary>
        /// Used only when the cheat flag is set; it shows every pending mini game at once, keyed by
        /// each symbol's reel.
        /// </summary>
        private void ShowGIGCheat()
		{
			for( int iLoop = 0; iLoop < hydraSymbols_GIGsymbols.Count; iLoop++ )
			{
				int iWhichReel = hydraSymbols_GIGsymbols[iLoop].SymbolPosition.reel;
                ShowGIG(iWhichReel);
			}
		}

        /// <summary>
        /// Queues activation only when the reel set is not yet visible, so repeated calls for one
        /// game do not queue it twice.
        /// </summary>
        private void ShowGIG(int gigID)
        {
            if (!mGIG_Reels[gigID].ReelSetForGameInGame.GetIsVisible())
            {
                mGIG_Reels[gigID].QueueActivation(0f);
                pSprite_GIG_Frame[gigID].SetFadeLevel(1f);
            }
        }

        /// <summary>
        /// Sets every reel of every mini reel set to position 20, so each bonus starts from the
        /// same reel positions.
        /// </summary>
        private void ResetGIGReelStops()
		{
            {
                int mCount = mGIG_Reels.Length;
                NewGameInGame mGIG_ReelA;
                HydraReelSet mReelSetA;
                int numReelForReel = -1;
                HydraSlotReel mHydraSlotReelA;

                int iLoop;
                for( iLoop = 0; iLoop < mCount; iLoop++ )
                {
                    mGIG_ReelA = mGIG_Reels[iLoop];
                    mReelSetA = mGIG_ReelA.ReelSetForGameInGame;
                    numReelForReel = mReelSetA.GetNumberOfReels();

                    for( int i = 0; i < numReelForReel; i++ )
                    {
                        mHydraSlotReelA = mReelSetA.GetReel(i); 
                         
                        mHydraSlotReelA.SetReelPosition(20);
                    }
                }
            }
		}

        public float HandleGigReelLanded(HydraSlotReel hSlotReel)
		{
			return 10;
		}

        /// <summary>
        /// Positive winnings are added to the total and send the machine to the count-up; a zero or
        /// negative result goes straight to the outro. For example, a win of 250 raises
        /// lTotalWinAmount by 250 and sets STATE_DO_COUNTUP.
        /// </summary>
        public void SpinCompleteGIG()
        {
            lReelWinAmount = mGIG_Reels[_iCurrentActiveGIG].CalculateAndGetWinnings();

            if (lReelWinAmount > 0L)
            {
                lTotalWinAmount += lReelWinAmount;
                iSubstate = STATE_DO_COUNTUP;               
            }
            else
            {
                iSubstate = STATE_PLAY_OUTRO;
            }
        }

        /// <summary>
        /// Sets up a bonus run. The caller's symbol list is stored and drained by UpdateBonus, so
        /// the caller sees it emptied. GIG_Reels, Rect_SymSize and SlotCelebrationManager must be
        /// set beforehand.
        /// </summary>
        public void InitBonus(List<HydraSymbol> hydraSymbols, long betAmount)
		{
            IsGigActiveinClebration = true;            
            // Crossfades the music: the free-game intro fades out over 500 ms and the mini game
            // music fades in.
            assetmap_GP.pSample_FGGameIntro.SetFadeOut(500f);
            assetmap_GP.pSample_GiGIntroMusic.SetFadeIn(10f);
            float jackpotIconXOffset = 0.01f;
            float jackpotIconYOffset = -0.046f;
            float jackpotWinBoxOffset = 0.08f;
            float upperWinBoxOffset = 0.01f;
            float jackpotTextYOffset = -0.065f;
            
            lBetAmount = betAmount;
			iSubstate = STATE_INITIAL;
			_iCurrentActiveGIG = -1;
			lTotalWinAmount = 0L;
			hydraSymbols_GIGsymbols = hydraSymbols;
			iCelebrationTimerId = HydraTime.InitializeTimer(iCelebrationTimerId, null);

			// Positions sprites only for slots that have a symbol; the other slots keep their
			// earlier positions.
			for( int i = 0; i < hydraSymbols_GIGsymbols.Count; i++ )
			{
				PhantomPoint pSymbolMidPoint = hydraSymbols_GIGsymbols[i].GetMidPosition();
				int _CURRENT_INDEX = hydraSymbols_GIGsymbols[i].SymbolPosition.reel;

				// The reel set centre sits 15% of the symbol height along +y from the symbol
				// centre; with h = 0.2, it is 0.03 away.
				PhantomPoint pBoxMidPoint = new PhantomPoint(pSymbolMidPoint.x, pSymbolMidPoint.y + (pRect_SymSize.h * 0.15f));
				// The lower win box is offset by three times rect 30's height along +y. The upper
				// box and jackpot text are offset along -y by 2.5 and 2.88 times rect 31's and
				// rect 32's heights.
				PhantomPoint pBoxImageMidPoint = new PhantomPoint(pSymbolMidPoint.x, pSymbolMidPoint.y + (assetmap_GP.coordLoader_GP.GetRect(30).h * 3f));
                PhantomPoint pBoxImageUpperMidPoint = new PhantomPoint(pSymbolMidPoint.x, pSymbolMidPoint.y - (assetmap_GP.coordLoader_GP.GetRect(31).h * 2.5f));
                PhantomPoint pJackpotTextMidPoint = new PhantomPoint(pSymbolMidPoint.x, pSymbolMidPoint.y - (assetmap_GP.coordLoader_GP.GetRect(32).h * 2.88f));
                PhantomPoint pJackpotIconMidPoints = new PhantomPoint(pSymbolMidPoint.x, pSymbolMidPoint.y - (assetmap_GP.coordLoader_GP.GetRect(32).h * 2.88f));
                // The text point moves by +0.01 in x and the shared icon point by -0.046 in x,
                // starting from the same point.
                pJackpotTextMidPoint.x += jackpotIconXOffset;
                pJackpotIconMidPoints.x += jackpotIconYOffset;

				pSprite_GIG_Frame[_CURRENT_INDEX].SetMidPosition(pSymbolMidPoint);
				pSprite_GIG_TriggerAnim[_CURRENT_INDEX].SetMidPosition(pSymbolMidPoint);
				pSprite_GIG_WinBox[_CURRENT_INDEX].SetMidPosition(pBoxImageMidPoint);
                pSprite_GIG_WinBoxUpper[_CURRENT_INDEX].SetMidPosition(pBoxImageUpperMidPoint);
                pSprite_GIG_JackpotText[_CURRENT_INDEX].SetMidPosition(pJackpotTextMidPoint);
                pSprite_GIG_JackpotIconA[_CURRENT_INDEX].SetMidPosition(pJackpotIconMidPoints);
                pSprite_GIG_JackpotIconB[_CURRENT_INDEX].SetMidPosition(pJackpotIconMidPoints);
                pSprite_GIG_JackpotIconC[_CURRENT_INDEX].SetMidPosition(pJackpotIconMidPoints);
                pSprite_GIG_JackpotIconD[_CURRENT_INDEX].SetMidPosition(pJackpotIconMidPoints);
				// The win text shares the lower win box midpoint, so the count-up text sits inside
				// the box.
				pSprite_GIG_WinTxt[_CURRENT_INDEX].SetMidPosition(pBoxImageMidPoint);
				// Uses the same 38 + index rects that the constructor stored as this paytable's
				// clip rect.
				pSprite_PayTable[_CURRENT_INDEX].SetMidPosition(assetmap_GP.coordLoader_GP.GetMidPoint(38 + _CURRENT_INDEX));

				// Payline shape 2 goes 0.08 along +y from the symbol centre, shapes 1, 3 and 4 go
				// 0.01 along +y, and shape 0 goes 0.065 along -y.
				PhantomPoint pMidPoint_ParRow2 = pSymbolMidPoint.Clone();
				pMidPoint_ParRow2.y += jackpotWinBoxOffset;

				PhantomPoint pMidPoint_ParRow4 = pSymbolMidPoint.Clone();
				pMidPoint_ParRow4.y += jackpotTextYOffset;

				PhantomPoint pMidPoint_ParRow3 = pSymbolMidPoint.Clone();
				pMidPoint_ParRow3.y += upperWinBoxOffset;

				pSprite_Payline[_CURRENT_INDEX][2].SetMidPosition(pMidPoint_ParRow2);
				pSprite_Payline[_CURRENT_INDEX][1].SetMidPosition(pMidPoint_ParRow3);
				pSprite_Payline[_CURRENT_INDEX][0].SetMidPosition(pMidPoint_ParRow4);
				pSprite_Payline[_CURRENT_INDEX][3].SetMidPosition(pMidPoint_ParRow3);
				pSprite_Payline[_CURRENT_INDEX][4].SetMidPosition(pMidPoint_ParRow3);
				// Lays this game's reels out side by side around the box midpoint computed above.
				RepositionWithCenter(pBoxMidPoint, mGIG_Reels[_CURRENT_INDEX].ReelSetForGameInGame);
			}

			// Clears the count-ups of all five slots, including slots with no symbol in this run.
			for( int i = 0; i < pAccum_WinTxt.Length; i++ )
			{
				pAccum_WinTxt[i].Reset();
			}
			ResetGIGReelStops();

			if( bCheatShowGIGs == true )
			{
				ShowGIGCheat();
			}
		}

        /// <summary>
        /// Gives each reel a clip rect of its own size, centred vertically on pPoint and stepped
        /// 1.25 widths apart from -1.75 widths. With three reels of width w, left edges sit at x -
        /// 1.75w, x - 0.5w and x + 0.75w, so the middle reel is centred and neighbours keep a 0.25w
        /// gap.
        /// </summary>
        public void RepositionWithCenter ( PhantomPoint pPoint ,HydraReelSet pReelSet ) {

			HydraSlotReel hs_slotReel;
			int iNumReels = pReelSet.GetNumberOfReels();
			float _Xoffset = -1.75f;

			for( int itr = 0; itr < iNumReels; itr++ ) {

				hs_slotReel = pReelSet.GetReel(itr);
				PhantomRect _pRect = hs_slotReel.prClipRect;
				PhantomRect psRect = new PhantomRect ( pPoint.x + (_pRect.w * _Xoffset), pPoint.y - (_pRect.h * 0.5f), _pRect.w, _pRect.h );
				hs_slotReel.SetClipRect ( psRect );
				_Xoffset += 1.25f;
			}
		}

		/// <summary>
		/// Plays the intro at the frame's position. It copies the 3x3 symbols of the reel set from
		/// rows 0 to 2 and columns 1 to 3 into layers 12 to 20 in row-major order: row 1, column 2
		/// goes to 12 + 3 + 1 = 16. The reel set and midpoint are pushed so that the later outro
		/// can rebuild the same picture.
		/// </summary>
		private void GIGReelScaleUpAnimation(int iActiceGigID)
		{
			float arbitraryTime = PhantomUtil.PhantomGetTimeMS();
			int iIndex = 0;
            PhantomSprite sprite_GIGIntro;

            PhantomPoint midPointOfReel = pSprite_GIG_Frame[iActiceGigID].GetMidPosition();

            HydraReelSet pTempReelSet = goldenPharaohSlotGame.GetAppropriateReelSetForGIG(iActiceGigID);
			sprite_GIGIntro = assetmap_GP.GetGIGIntroAnimation();
			sprite_GIGIntro.SetMidPosition(midPointOfReel);
			sprite_GIGIntro.SetFadeLevel(1f);			
			GIGActiveReelSet.Add(pTempReelSet);
			GigReelSetMidPoint.Add(midPointOfReel);

			for( int iRow = 0; iRow < 3; iRow++ )						//3 NO ROW
			{
				for( int iCol = 1; iCol <= 3; iCol++ )				//3 NO COLUMN
				{
					HydraSymbol hSym = pTempReelSet.GetHydraSymbolImage(iRow, iCol);
					sprite_GIGIntro.GetAEComp().ReplaceLayerWithPhantomSprite(12 + iIndex, assetmap_GP.GetGIGSymbolIntroTexture(hSym.GetIndex()), false);
					iIndex++;
				}
			}
			// Layer 21 receives the shared particle sprite from the asset map.
			sprite_GIGIntro.GetAEComp().ReplaceLayerWithPhantomSprite(21, assetmap_GP.sprite_ParticleGIGIntro, true);
			sprite_GIGIntro.QueueStartAnimation(arbitraryTime);

			// Empties the slot game's second overlay symbol list before the intro sound is queued
			// at the same start time.
			goldenPharaohSlotGame.pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
			sprite_GIGIntro.QueuePlaySound(arbitraryTime, assetmap_GP.pSample_GiGScrabOpen);            
        
            }

		/// <summary>
		/// Hides and stops the asset map's sprite_GIGIntro, which UpdateBonus uses for intro timing
		/// and Draw draws each frame.
		/// </summary>
		private void ResetGIGIntrotextures()
		{
			assetmap_GP.sprite_GIGIntro.SetFadeLevel(0f);
			assetmap_GP.sprite_GIGIntro.StopAnimation();
		}

		/// <summary>
		/// Plays the outro for the most recently pushed reel set at its stored midpoint. It fills
		/// layers 11 to 19 with the same row-major order as the intro, so row 2, column 3 goes to
		/// 11 + 8 = 19. The outro sprite is chosen by the given id.
		/// </summary>
		private void GIGReelScaleDownAnimation(int iActiceGigID)
		{
            float arbitraryTime = PhantomUtil.PhantomGetTimeMS();
            int iIndex = 0;
            PhantomSprite sprite_GIGOutro;

			int iTempReelSetindex = GIGActiveReelSet.Count-1;
			HydraReelSet pTempReelSet = GIGActiveReelSet[iTempReelSetindex];
			PhantomPoint midPointOfReel = GigReelSetMidPoint[iTempReelSetindex];
			sprite_GIGOutro = assetmap_GP.GetGIGOutroAnimation(iActiceGigID);
			sprite_GIGOutro.SetMidPosition(midPointOfReel);
			sprite_GIGOutro.SetFadeLevel(1f);
			for( int iRow = 0; iRow < 3; iRow++ )
			{
				for( int iCol = 1; iCol <= 3; iCol++ )
				{
					HydraSymbol hSym = pTempReelSet.GetHydraSymbolImage(iRow, iCol);
					sprite_GIGOutro.GetAEComp().ReplaceLayerWithPhantomSprite(11 + iIndex, assetmap_GP.GetGIGSymbolOutroTexture(hSym.GetIndex()), false);
					iIndex++;
				}
			}
			sprite_GIGOutro.QueueStartAnimation(arbitraryTime);
		}

		/// <summary>
		/// Ends a whole bonus presentation: it stops and hides every outro sprite, hides all mini
		/// reels and per-slot sprites through Reset, and empties both stacks and the asset map's
		/// outro indices.
		/// </summary>
		public void ResetGIGOutroTextures()
		{
			for( int itr = 0; itr < assetmap_GP.sprite_GIGOutro.Length; itr++ )
			{
				assetmap_GP.sprite_GIGOutro[itr].StopAnimation();
				assetmap_GP.sprite_GIGOutro[itr].SetFadeLevel(0);
			}
			Reset(true);
			GIGActiveReelSet.Clear();
			GigReelSetMidPoint.Clear();
			assetmap_GP.ResetGIGOutroIndices();
		}

		/// <summary>
		/// Hides as many frames as there are outro sprites, so the asset map must not hold more
		/// than five.
		/// </summary>
		public void ResetGIGOutroTexturesPerGIG()
		{
			for( int itr = 0; itr < assetmap_GP.sprite_GIGOutro.Length; itr++ )
			{
				pSprite_GIG_Frame[itr].SetFadeLevel(0);
			}
		}

		/// <summary>
		/// Call once per frame. The tap check runs on every call, but the state switch runs only
		/// after the dummy timer's queue is complete, and each case queues the delay before the
		/// next one.
		/// </summary>
		public void UpdateBonus()
		{
			float arbitraryTime = PhantomUtil.PhantomGetTimeMS();

			{
				// A mouse button release while the mini game bang-up sound plays stops the
				// celebrations and bang-ups early.
				if (PhantomUtil.IsMouseButtonUp() && pSlotCelebrationManager.IsSoundGIGBangUpPlay)
				{
					pSlotCelebrationManager.StopCelebrations();
					pSlotCelebrationManager.StopBangupsForGIG();
				}
			}
            
			if (pSprite_DummyTimer.ActionsComplete())
            {
                switch (iSubstate)
                {
                    case STATE_INITIAL:
                        {
                            // Turns on winning-line broadcasts for every mini reel set, then waits
                            // 3000 ms before the first intro.
                            for (int i = 0; i < mGIG_Reels.Length; i++)
                            {
                                mGIG_Reels[i].bBroadcastWinningLines = true;
                            }

                            arbitraryTime += 3000f;
                            pSprite_DummyTimer.QueueDummyAction(arbitraryTime, 0f);
                            iSubstate = STATE_PLAY_INTRO;
                        }
                        break;
                    case STATE_PLAY_INTRO:
                        {
                            // Each intro resets the shown-line counter and the once-only jackpot
                            // sound.
                            iCurrentIndex = -1;
                            iPlaySoundOnce = 0;

                            // Needs at least one symbol left; the popped symbol's reel becomes the
                            // active game index.
                            HydraSymbol hSymbolNext = hydraSymbols_GIGsymbols[0];
                            hydraSymbols_GIGsymbols.RemoveAt(0);

                            ResetGIGIntrotextures();
                            assetmap_GP.ResetGIGIntroIndices();
                            _iCurrentActiveGIG = hSymbolNext.SymbolPosition.reel;
                            // The reel set id passed here is the game index plus 2, matching the
                            // -2 used below to map the last pushed reel set id back to an
                            // mGIG_Reels index.
                            goldenPharaohSlotGame.SetGIGReelEnable(_iCurrentActiveGIG + 2);

                            // From the second game on, the previous game's frames and reel set are
                            // hidden and its outro plays before the new intro.
                            if (GIGActiveReelSet.Count > 0)
                            {
                                ResetGIGOutroTexturesPerGIG();
                                mGIG_Reels[(GIGActiveReelSet[GIGActiveReelSet.Count - 1].GetReelSetID()) - 2].ReelSetForGameInGame.SetIsVisible(false);
                                GIGReelScaleDownAnimation(_iCurrentActiveGIG - 1);
                            }

                            if (_iCurrentActiveGIG < 5)
                            {
                                // The overlay fades from 0 to 0.5 over 500 ms while the intro
                                // starts.
                                spriteGIGOverlay.QueueFade(arbitraryTime, 0f, 0.5F, 500f);
                                GIGReelScaleUpAnimation(_iCurrentActiveGIG);
                            }

                            // The frame, paytable fade, paytable sound and paytable animation all
                            // start when the intro animation's duration has elapsed.
                            pSprite_GIG_Frame[_iCurrentActiveGIG].QueueFade(arbitraryTime + assetmap_GP.sprite_GIGIntro.GetAEComp().GetAnimationDuration(-1,
                                -1, -1f),
                                0f, 1f, 0f);

                            pSprite_PayTable[_iCurrentActiveGIG].QueueFade(arbitraryTime + assetmap_GP.sprite_GIGIntro.GetAEComp().GetAnimationDuration(-1, 
                                -1, -1f),
                                0f, 1f, 0f);

                            pSprite_PayTable[_iCurrentActiveGIG]
                                .QueuePlaySound(arbitraryTime + assetmap_GP.sprite_GIGIntro.GetAEComp().GetAnimationDuration(-1, 
                                -1, -1f), assetmap_GP.pSample_GiGMiniPaychart);

                            pSprite_PayTable[_iCurrentActiveGIG].QueueStartAnimation(arbitraryTime + assetmap_GP.sprite_GIGIntro.GetAEComp().GetAnimationDuration(-1,
                                -1, -1f));

                            arbitraryTime += assetmap_GP.sprite_GIGIntro.GetAEComp().GetAnimationDuration(-1,
                                -1, -1f);
                            // The next state begins after the intro's duration, with the dummy
                            // action given a 1000 duration argument.
                            pSprite_DummyTimer.QueueDummyAction(arbitraryTime, 1000f);
                            iSubstate = STATE_SPIN_REEL;
                        }
                        break;
                    case STATE_SPIN_REEL:
                        {
                            // Runs on every call while paused between spins, keeping the intro
                            // hidden.
                            ResetGIGIntrotextures();
                            if (_pausedBetweenSpin == false)
                            {

                                // Spins the active reel set, then waits 1000 ms before entering
                                // the reel-stop wait.
                                mGIG_Reels[_iCurrentActiveGIG].Spin(500f);
                                arbitraryTime += 1000f;
                                pSprite_DummyTimer.QueueDummyAction(arbitraryTime, 0f);
                                iSubstate = STATE_WAIT_REEL_STOP;
                            }
                        }
                        break;
                    case STATE_DO_COUNTUP:
                        {
                            // The count-up length comes from the celebration manager for the bet
                            // and this spin's win.
                            float countupTime = pSlotCelebrationManager.GetCountupDurationPublic(lBetAmount, lReelWinAmount);
                            float arbitraryCountupTime = PhantomUtil.PhantomGetTimeMS();

                            // The win box and text appear even for a zero win; bang-ups play only
                            // for a positive one.
                            pSprite_GIG_WinBox[_iCurrentActiveGIG].QueueFade(arbitraryCountupTime, 0f, 1f, 0f);

                            if (assetmap_GP.pSample_MatchCredit.IsPlaying())
                            {
                                assetmap_GP.pSample_MatchCredit.SetFadeOut(300f,
                                    0f, 4);
                            }

                            pAccum_WinTxt[_iCurrentActiveGIG].Add(lReelWinAmount, countupTime, arbitraryCountupTime);
                            pSprite_GIG_WinTxt[_iCurrentActiveGIG].QueueFade(arbitraryCountupTime, 0f, 1f, 0f);

                            if (lReelWinAmount > 0L)
                            {
                                PlayPayoutsForGIG(lReelWinAmount);
                            }
                           
                            // Payline cycling runs for 5000 ms per line, and a repeating timer
                            // restarts it after every full pass: with 3 winning lines, the period
                            // is 15000 ms.
                            if (countupTime > 0f)
                            {
                                float payLineCycleDuration = 5000f;
                                int iCurrentGigIndex = _iCurrentActiveGIG;
                                mGIG_Reels[iCurrentGigIndex].ReelSetForGameInGame.SetPaylinesToCycle(payLineCycleDuration);
                                nRecyclePaylinesTimerId = HydraTime.StartTimer(payLineCycleDuration * mGIG_Reels[iCurrentGigIndex].GetCurrentWinningLines().Count, true, -1, RecyclePaylines);
                            }
                            
                            // Celebrations stop once the count-up time has passed.
                            HydraTime.StartTimer(countupTime, false, iCelebrationTimerId, ClearActionForCelebration);
                           
                            arbitraryTime += countupTime;
                            // The dwell after the count-up depends on the number of winning lines:
                            // 1 adds 0 ms, 2 adds 6000 ms, 4 adds 12000 ms, 5 adds 16000 ms, and
                            // any other count adds 9000 ms. No win adds 2000 ms.
                            if (lReelWinAmount > 0L)
                            {
                                if (mGIG_Reels[_iCurrentActiveGIG].GetCurrentWinningLines().Count == 1)
                                    pSprite_DummyTimer.QueueDummyAction(arbitraryTime,0f);
                                else if (mGIG_Reels[_iCurrentActiveGIG].GetCurrentWinningLines().Count == 2)
                                    pSprite_DummyTimer.QueueDummyAction(arbitraryTime + 6000f, 0f);
                                else if (mGIG_Reels[_iCurrentActiveGIG].GetCurrentWinningLines().Count == 5)
                                    pSprite_DummyTimer.QueueDummyAction(arbitraryTime + 16000f, 0f);
                                else if (mGIG_Reels[_iCurrentActiveGIG].GetCurrentWinningLines().Count == 4)
                                    pSprite_DummyTimer.QueueDummyAction(arbitraryTime + 12000f, 0f);
                                else
                                    pSprite_DummyTimer.QueueDummyAction(arbitraryTime + 9000f, 0f);

                            }
                            else
                                pSprite_DummyTimer.QueueDummyAction(arbitraryTime + 2000f, 0f);
                            iSubstate = STATE_PLAY_OUTRO;
                        }
                        break;
                    case STATE_PLAY_OUTRO:
                        {
                            // Stops payline cycling, the recycle timer and any pending payline or
                            // highlighter blinks before the outro.
                            ClearActionForPayline();
                            ClearActionqQueueOfAssets();

                            // Only the last game plays its own outro here; an earlier game's outro
                            // plays at the next intro.
                            if (hydraSymbols_GIGsymbols.Count == 0)
                            {
                            
                                ResetGIGOutroTexturesPerGIG();

                                mGIG_Reels[(GIGActiveReelSet[GIGActiveReelSet.Count - 1].GetReelSetID()) - 2].ReelSetForGameInGame.SetIsVisible(false);

                                GIGReelScaleDownAnimation(iCurrentActiveGIG);
                                pSprite_DummyTimer.QueuePlaySound(arbitraryTime + 2500, assetmap_GP.pSample_GiGMiniReelOutro);
                            }

                            // The paytable fades out at once after the last game, or 2000 ms later
                            // otherwise.
                            pSprite_PayTable[_iCurrentActiveGIG].QueueFade((hydraSymbols_GIGsymbols.Count == 0)
                                ? arbitraryTime : arbitraryTime + 2000f, 1f, 0f, 0f);

                            arbitraryTime += 2000f;
                            pSprite_DummyTimer.QueueDummyAction(arbitraryTime, 0f);
                            // The overlay fades from 0.5 to 0 over 500 ms, starting 2000 ms from
                            // now.
                            spriteGIGOverlay.QueueFade(arbitraryTime, 0.5f, 
                                                       0f, 500f);

                            iSubstate = (hydraSymbols_GIGsymbols.Count == 0) ? STATE_PAY_AND_LEAVE : STATE_PLAY_INTRO;
                        }
                        break;
                    case STATE_PAY_AND_LEAVE:
                        {
                            // Deactivates, hides and stops broadcasts for every mini reel set that
                            // is still active.
                            for (int iLoop = 0; iLoop < mGIG_Reels.Length; iLoop++)
                            {
                                if (mGIG_Reels[iLoop].ReelSetForGameInGame.GetIsActive())
                                {
                                    mGIG_Reels[iLoop].ReelSetForGameInGame.SetIsActive(false);
                                    mGIG_Reels[iLoop].bBroadcastWinningLines = false;
                                    mGIG_Reels[iLoop].ReelSetForGameInGame.SetIsVisible(false);
                                }
                            }
                            assetmap_GP.pSample_GiGIntroMusic.SetFadeOut(10f);                            
                            // After the music fades, a 4000 ms wait runs before LIMBO, so
                            // IsFinished turns true only after that wait.
                            pSprite_DummyTimer.QueueDummyAction(arbitraryTime + 4000f, 0f);
                            iSubstate = STATE_LIMBO;
                        }
                        break;
                    case STATE_WAIT_REEL_STOP:
                        // The count-up reads lReelWinAmount, which only SpinCompleteGIG writes, so
                        // that call must happen before this 3000 ms wait ends for the current
                        // spin's win to show.
                        arbitraryTime += 3000f;
                        pSprite_DummyTimer.QueueDummyAction(arbitraryTime, 0f);
                        iSubstate = STATE_DO_COUNTUP;
                        break;
                }

            }
		}

        /// <summary>
        /// Called by the repeating timer; it ends the current payline cycle and starts a new one
        /// with a 500 ms cycle delay.
        /// </summary>
        private void RecyclePaylines()
        {
            float cycleDelay = 500f;

            int iGIGReelIndex = _iCurrentActiveGIG;

            {
                mGIG_Reels[iGIGReelIndex].ReelSetForGameInGame.EndPaylineCycle(false);
                mGIG_Reels[iGIGReelIndex].ReelSetForGameInGame.SetPaylinesToCycle(cycleDelay);
            }
        }

		private void PlayPayoutsForGIG(long credits)
		{
			// Turns on trailing audio before the celebration manager plays bang-ups for the given
			// credits.
			pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
			pSlotCelebrationManager.PlayBangupsForGIG(lBetAmount, credits);
		}

		public void HandleShowWinningLineGIG(int iTotalWiningLines, int iCurrentShowingIndex)
		{
			ShowPayLineAfterWin(iTotalWiningLines, iCurrentShowingIndex);
		}

        /// <summary>
        /// The passed showing index is replaced by this class's own counter, which wraps at the
        /// line total: with 3 lines it yields 0, 1, 2, 0. The shape index is the first position's
        /// row minus 1, plus 0 for a flat line, 4 when the second row is larger or 1 when it is
        /// smaller. For example, rows 2 then 2 give shape 1, and rows 1 then 2 give shape 4.
        /// </summary>
        private void ShowPayLineAfterWin(int iTotalWiningLines, int iCurrentShowingIndex)
        {
            List<SlotSymbolPosition>[] highlightPossiblePositions;

            iCurrentIndex++;
            iCurrentIndex = iCurrentIndex >= iTotalWiningLines ? iCurrentIndex = 0 : iCurrentIndex;
            iCurrentShowingIndex = iCurrentIndex;

            float arbitraryTime = PhantomUtil.PhantomGetTimeMS();
            int iCurrentActiveGIG = _iCurrentActiveGIG;
            int iPayLineIndexToShowed = -1;

            List<WinningLineInfo> mWinningLinesTemp = mGIG_Reels[iCurrentActiveGIG].GetCurrentWinningLines();
            //begin HighlightTable constants
            highlightPossiblePositions = new List<SlotSymbolPosition>[mWinningLinesTemp.Count];

            // Collects the winning-symbol positions of every line, of which only the current
            // line's first two are read.
            for (int i = 0; i < mWinningLinesTemp.Count; i++)
            {
                highlightPossiblePositions[i] = mWinningLinesTemp[i].GetSlotSymbolPositionsForWinningSymbols();
            }

            // Skips lines whose paylineIndex is -1, and any counter value past the collected
            // lines.
            if ((iCurrentShowingIndex) > -1 && highlightPossiblePositions.Length > iCurrentShowingIndex && mWinningLinesTemp[iCurrentShowingIndex].paylineIndex != -1)
            {
                iPayLineIndexToShowed = highlightPossiblePositions[iCurrentShowingIndex][0].row - 1;
                if (highlightPossiblePositions[iCurrentShowingIndex][0].row == highlightPossiblePositions[iCurrentShowingIndex][1].row)
                {
                    iPayLineIndexToShowed += 0;
                }
                else if (highlightPossiblePositions[iCurrentShowingIndex][0].row < highlightPossiblePositions[iCurrentShowingIndex][1].row)
                {
                    iPayLineIndexToShowed += 4;
                }
                else
                {
                    iPayLineIndexToShowed += 1;
                }
                
                BlinkPaylineAfterWin(pSprite_Payline[_iCurrentActiveGIG][iPayLineIndexToShowed], arbitraryTime, iCurrentActiveGIG, iCurrentShowingIndex, pSprite_GIG_Paytable_Highlighter, iTotalWiningLines);
            }

            //end HighlightTable constants
        }

        /// <summary>
        /// True only for symbol index 16.
        /// </summary>
        private bool IsWildSymbolExists(int iSymbolIndex)
        {
            if (iSymbolIndex == 16)
            {
                return true;
            }
            else
                return false;
        }

        //for Jacpot METER
        private bool IsSymbolOnOnePayLine(int iJackpotSymbolId)
        {
            // True when any winning line of the active game holds exactly three symbols with the
            // given index. The count restarts on every line, so two on one line and one on another
            // do not count.
            bool bIsjackpot = false;
            int IJackpotSymbolCount = 0;

            int iCurrentActiveGIG = _iCurrentActiveGIG;
            
            PhantomArrayList<HydraSymbol> mSymbols;
            List<WinningLineInfo> mWinningLinesTemp = mGIG_Reels[iCurrentActiveGIG].GetCurrentWinningLines();

            for (int i = 0; i < mWinningLinesTemp.Count; i++)
            {
                IJackpotSymbolCount = 0;
                mSymbols = mWinningLinesTemp[i].GetSymbolsInPayline();
                for (int j = 0; j < mSymbols.Count; j++)
                {
                    if (mSymbols[j].GetIndex() == iJackpotSymbolId)
                    {
                        IJackpotSymbolCount++;
                    }
                }

                if (IJackpotSymbolCount == 3)
                {
                    bIsjackpot = true;
                }
            }

            return bIsjackpot;
        }

        private float BlinkPaylineAfterWin(PhantomSprite spritePayLine, float fTime, int iActiveGIG, int iWinningLineSymbolIndex, PhantomSprite[] payTableHelighter, int iTotalWiningLines)
        {
            // Picks the symbol that decides the paytable highlight. When the winning symbol is 16,
            // the count of leading 16s selects the first other symbol on the line: [16, 16, 18]
            // gives 18. If every symbol on the line is 16, position 0 is used.
            int iWinningLineSymbolIndexTemp = mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetWinningHydraSymbol().GetIndex();
            int IPaytebleSymIndex;

            if (IsWildSymbolExists(iWinningLineSymbolIndexTemp))
            {
                int iWildCount = 0;
                if (IsSymbolOnOnePayLine(iWinningLineSymbolIndexTemp))
                {
                    // IsJackpot records whether the winning symbol appears three times on some
                    // winning line, and PaychartHighlighter then reads it.
                    IsJackpot = true;
                    for (int i = 0; i < mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetSymbolsInPayline().Size(); i++)
                    {
                        if (IsWildSymbolExists(mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetSymbolsInPayline().At(i).GetIndex()))
                        {
                            iWildCount++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (iWildCount >= mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetSymbolsInPayline().Size())
                        iWildCount = 0;

                    iWinningLineSymbolIndexTemp = mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetSymbolsInPayline().At(iWildCount).GetIndex();

                }
                else
                {
                    IsJackpot = false;
                    for (int i = 0; i < mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetSymbolsInPayline().Size(); i++)
                    {
                        if (IsWildSymbolExists(mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetSymbolsInPayline().At(i).GetIndex()))
                        {
                            iWildCount++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (iWildCount >= mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetSymbolsInPayline().Size())
                        iWildCount = 0;

                    iWinningLineSymbolIndexTemp = mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetSymbolsInPayline().At(iWildCount).GetIndex();
                }

            }
            else if (IsSymbolOnOnePayLine(iWinningLineSymbolIndexTemp))
            {
                IsJackpot = true;
                
                iWinningLineSymbolIndexTemp = mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetWinningHydraSymbol().GetIndex();
            }
            else {
                IsJackpot = false;
                iWinningLineSymbolIndexTemp = mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineSymbolIndex].GetWinningHydraSymbol().GetIndex();
            
            }

            // The highlighter slot returned here indexes payTableHelighter for the blink below.
            IPaytebleSymIndex = GetWinningLineSymbolIndex(iActiveGIG, iWinningLineSymbolIndexTemp, fTime);

            PlayJackpotMeterWithIcon(fTime, IPaytebleSymIndex, iActiveGIG);

            // The highlighter and payline fade in, out, in and out at 300 ms steps: from T, the
            // fades run at T, T + 300, T + 600 and T + 900, and T + 900 is returned.
            payTableHelighter[IPaytebleSymIndex].QueueFade(fTime, 0f, 1f, 0f);
            spritePayLine.QueueFade(fTime, 0f, 1f, 0f);
            fTime += 300f;
            payTableHelighter[IPaytebleSymIndex].QueueFade(fTime, 1f, 0f, 0f);
            spritePayLine.QueueFade(fTime, 1f, 0f, 0f);
            fTime += 300f;
            payTableHelighter[IPaytebleSymIndex].QueueFade(fTime, 0f, 1f, 0f);
            spritePayLine.QueueFade(fTime, 0f, 1f, 0f);
            fTime += 300f;
            payTableHelighter[IPaytebleSymIndex].QueueFade(fTime, 1f, 0f, 0f);
            spritePayLine.QueueFade(fTime, 1f, 0f, 0f);
            return fTime;
        }


        /// <summary>
        /// Tests symbol indices 17, 18, 19 and 20 in that order, and only the first one found three
        /// times on a winning line shows the upper box, the jackpot text and its icon set.
        /// </summary>
        private void PlayJackpotMeterWithIcon(float fTime, int JackotIndex, int _iCurrentActiveGIG)
        {
            if (IsSymbolOnOnePayLine(17))
            {
                pSprite_GIG_WinBoxUpper[_iCurrentActiveGIG].SetFadeLevel(1f);
                pSprite_GIG_JackpotText[_iCurrentActiveGIG].SetFadeLevel(1f);
                PlayJackpotBlink(fTime, pSprite_GIG_JackpotIconA ,_iCurrentActiveGIG);
            }
            else if (IsSymbolOnOnePayLine(18))
            {
                pSprite_GIG_WinBoxUpper[_iCurrentActiveGIG].SetFadeLevel(1f);
                pSprite_GIG_JackpotText[_iCurrentActiveGIG].SetFadeLevel(1f);
                PlayJackpotBlink(fTime, pSprite_GIG_JackpotIconB, _iCurrentActiveGIG);
            }
            else if (IsSymbolOnOnePayLine(19))
            {
                pSprite_GIG_WinBoxUpper[_iCurrentActiveGIG].SetFadeLevel(1f);
                pSprite_GIG_JackpotText[_iCurrentActiveGIG].SetFadeLevel(1f);
                PlayJackpotBlink(fTime, pSprite_GIG_JackpotIconC, _iCurrentActiveGIG);
            }
            else if (IsSymbolOnOnePayLine(20))
            {
                pSprite_GIG_WinBoxUpper[_iCurrentActiveGIG].SetFadeLevel(1f);
                pSprite_GIG_JackpotText[_iCurrentActiveGIG].SetFadeLevel(1f);
                PlayJackpotBlink(fTime, pSprite_GIG_JackpotIconD, _iCurrentActiveGIG);
            }
        }

        /// <summary>
        /// The icon is shown at once, then faded out, in, out and in at 300 ms steps, ending
        /// visible.
        /// </summary>
        private void PlayJackpotBlink(float fTime, PhantomSprite[] Sprite, int iIndex)
        {
            if (iPlaySoundOnce == 0)
            {
                assetmap_GP.pSample_JackpotSound.Play();
                iPlaySoundOnce++;
            }
            Sprite[iIndex].SetFadeLevel(1f);
            Sprite[iIndex].QueueFade(fTime, 1f, 0f, 0f);
            fTime += 300f;
            Sprite[iIndex].QueueFade(fTime, 0f, 1f, 0f);
            fTime += 300f;
            Sprite[iIndex].QueueFade(fTime, 1f, 0f, 0f);
            fTime += 300f;
            Sprite[iIndex].QueueFade(fTime, 0f, 1f, 0f);
        }

        //FOR Jacpot METER

        private int GetWinningLineSymbolIndex(int iCurrentActiveGIG, int iWinningLineSymbolIndex, float fTime)
        {
            // Game indices 0 to 4 all use PaychartHighlighter; any other index returns -1.
            int iwinIndex = -1;
            float fArbitraryTime = (float)(fTime);

            switch (iCurrentActiveGIG)
            {
                case 0:
                    iwinIndex = PaychartHighlighter(iWinningLineSymbolIndex, iwinIndex, fArbitraryTime);
                    break;
                case 1:
                    iwinIndex = PaychartHighlighter(iWinningLineSymbolIndex, iwinIndex, fArbitraryTime);
                    break;
                case 2:
                    iwinIndex = PaychartHighlighter(iWinningLineSymbolIndex, iwinIndex, fArbitraryTime);
                    break;
                case 3:
                    iwinIndex = PaychartHighlighter(iWinningLineSymbolIndex, iwinIndex, fArbitraryTime);
                    break;
                case 4:
                    iwinIndex = PaychartHighlighter(iWinningLineSymbolIndex, iwinIndex, fArbitraryTime);
                    break;
                default:
                    break;
            }
            return iwinIndex;
        }

        /// <summary>
        /// Maps a symbol index to a highlighter slot, and to the paytable layer numbered slot + 9.
        /// Index 16 gives slot 11 and layer 20, indices 21 and 22 give slots 5 and 6, and indices
        /// 17 to 20 give slots 7 to 10, or 1 to 4 when IsJackpot is set. Any other index returns
        /// iwinIndex unchanged.
        /// </summary>
        private int PaychartHighlighter(int iSymIndex, int iwinIndex, float fTime)
        {
            if (iSymIndex == 16)
            {
                EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[11], iCurrentActiveGIG, 20, fTime);
                iwinIndex = 11;
            }
            else if (iSymIndex == 17)
            {
                if (IsJackpot == false)
                {
                    EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[7], iCurrentActiveGIG, 16, fTime);
                    iwinIndex = 7;
                }
                else
                {
                    EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[1], iCurrentActiveGIG, 10, fTime);
                    iwinIndex = 1;
                }
            }
            else if (iSymIndex == 18)
            {
                if (IsJackpot == false)
                {
                    EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[8], iCurrentActiveGIG, 17, fTime);
                    iwinIndex = 8;
                }
                else
                {
                    EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[2], iCurrentActiveGIG, 11, fTime);
                    iwinIndex = 2;
                }
            }
            else if (iSymIndex == 19)
            {
                if (IsJackpot == false)
                {
                    EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[9], iCurrentActiveGIG, 18, fTime);
                    iwinIndex = 9;
                }
                else
                {
                    EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[3], iCurrentActiveGIG, 12, fTime);
                    iwinIndex = 3;
                }
                
            }
            else if (iSymIndex == 20)
            {
                if (IsJackpot == false)
                {
                    EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[10], iCurrentActiveGIG, 19, fTime);
                    iwinIndex = 10;
                }
                else
                {
                    EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[4], iCurrentActiveGIG, 13, fTime);
                    iwinIndex = 4;
                }
            }
            else if (iSymIndex == 21)
            {
                EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[5], iCurrentActiveGIG, 14, fTime);
                iwinIndex = 5;
            }
            else if (iSymIndex == 22)
            {
                EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[6], iCurrentActiveGIG, 15, fTime);
                iwinIndex = 6;
            }
            return iwinIndex;
        }

        /// <summary>
        /// Places the highlighter sprite into the given layer of the active game's paytable and
        /// starts its animation at fTime. The same twelve sprites serve all five paytables.
        /// </summary>
        private void EnablePayTableHelighter(PhantomSprite sprite_GoldenBox, int iCurrentActiveGIG, int iLayerID, float fTime)
        {
            pSprite_PayTable[iCurrentActiveGIG].GetAEComp().ReplaceLayerWithPhantomSprite(iLayerID, sprite_GoldenBox, false);
            sprite_GoldenBox.QueueStartAnimation(fTime);
        }

        public void AwardRemainingCredits()
        {
            // Acts only during STATE_PLAY_OUTRO. It completes the count-up at once, writes the
            // final formatted value and empties the dummy timer's queue, so the next UpdateBonus
            // runs the outro without the remaining dwell.
            if (iSubstate == STATE_PLAY_OUTRO)
            {
                pAccum_WinTxt[_iCurrentActiveGIG].AwardRemainingCredits();
                pAccum_WinTxt[_iCurrentActiveGIG].pSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(pAccum_WinTxt[_iCurrentActiveGIG].GetCurrentValue(), true, lBetAmount >= 100L, true, 1, _bShowAsCash));
                pSprite_DummyTimer.ClearActionsQueue();
                iSubstate = STATE_PLAY_OUTRO;
            }
        }

        /// <summary>
        /// Has a side effect: the call that returns true also clears IsGigActiveinClebration.
        /// </summary>
        public bool IsFinished()
        {
            if (iSubstate == STATE_LIMBO && pSprite_DummyTimer.ActionsComplete())
            {
				IsGigActiveinClebration = false;
                return true;
            }
            else
                return false;
        }

        public void Reset(bool doingFreeSpins)
		{
            // Reel sets, frames and trigger animations are hidden across mGIG_Reels, and the
            // remaining per-slot sprites across all five slots.
            for (int iLoop = 0; iLoop < mGIG_Reels.Length; iLoop++)
            {
                mGIG_Reels[iLoop].ReelSetForGameInGame.SetIsVisible(false);
                mGIG_Reels[iLoop].ReelSetForGameInGame.SetIsActive(false);

                pSprite_GIG_Frame[iLoop].SetFadeLevel(0f);
                pSprite_GIG_TriggerAnim[iLoop].SetFadeLevel(0f);
            }
			for( int iLoop = 0; iLoop < 5; iLoop++ )
			{
				if( pSprite_GIG_WinTxt[iLoop] != null )
				{
					pSprite_GIG_WinTxt[iLoop].SetFadeLevel(0f);
				}
				if( pSprite_GIG_WinBox[iLoop] != null )
				{
					pSprite_GIG_WinBox[iLoop].SetFadeLevel(0f);
				}                
                if (pSprite_GIG_WinBoxUpper[iLoop] != null)
                {
                    pSprite_GIG_WinBoxUpper[iLoop].SetFadeLevel(0f);
                }
                if (pSprite_GIG_JackpotText[iLoop] != null)
                {
                    pSprite_GIG_JackpotText[iLoop].SetFadeLevel(0f);
                }
                if (pSprite_GIG_JackpotIconA[iLoop] != null)
                {
                    pSprite_GIG_JackpotIconA[iLoop].SetFadeLevel(0f);
                }
                if (pSprite_GIG_JackpotIconB[iLoop] != null)
                {
                    pSprite_GIG_JackpotIconB[iLoop].SetFadeLevel(0f);
                }
                if (pSprite_GIG_JackpotIconC[iLoop] != null)
                {
                    pSprite_GIG_JackpotIconC[iLoop].SetFadeLevel(0f);
                }
                if (pSprite_GIG_JackpotIconD[iLoop] != null)
                {
                    pSprite_GIG_JackpotIconD[iLoop].SetFadeLevel(0f);
                }
            }
		}

		public void DeInit()
		{
			// Turns off the cheat, so later InitBonus calls no longer show all games at once.
			bCheatShowGIGs = false;
		}
        
		public void ResetReelSets()
		{
			for(int iLoop = 0; iLoop < mGIG_Reels.Length; iLoop++ ) 
			{
				mGIG_Reels[iLoop].ReelSetForGameInGame.SetIsActive(false);
			}
		}

		public void Update()
		{
			// pSprite_DummyTimer is advanced only here, and UpdateBonus gates every state change
			// on its queue.
			pSprite_DummyTimer.Update();
			pSprite_SoundTimer.Update();
			for( int iLoop = 0; iLoop < pAccum_WinTxt.Length; iLoop++ )
			{
				// Every accumulator is updated each frame with penny denomination, the cash
				// setting and the current bet.
				pAccum_WinTxt[iLoop].Update(SlotMachineDenominations.PENNY, _bShowAsCash, lBetAmount);
			}
		}

		/// <summary>
		/// Draws in layers. Trigger animations come first, then per-slot boxes, outros, texts,
		/// icons and frames, the overlay, and the clipped paytables. After those come every frame
		/// and reel set, then the active game's frame and reels again, the intro, the active game's
		/// boxes and icons, and finally all paylines.
		/// </summary>
		public void Draw()
		{
			DrawSprites(pSprite_GIG_TriggerAnim);
            int iLoop;
			for (iLoop = 0; iLoop < mGIG_Reels.Length; iLoop++)
			{
				pSprite_GIG_WinBox[iLoop].Update();
				pSprite_GIG_WinBox[iLoop].Draw();

				// Outro sprites are indexed by game slot, so the asset map must hold at least
				// mGIG_Reels.Length of them.
				assetmap_GP.sprite_GIGOutro[iLoop].Update();
				assetmap_GP.sprite_GIGOutro[iLoop].Draw();

				pSprite_GIG_WinTxt[iLoop].Update();
				pSprite_GIG_WinTxt[iLoop].Draw();

                pSprite_GIG_WinBoxUpper[iLoop].Update();
                pSprite_GIG_WinBoxUpper[iLoop].Draw();

                pSprite_GIG_JackpotText[iLoop].Update();
                pSprite_GIG_JackpotText[iLoop].Draw();

                pSprite_GIG_JackpotIconA[iLoop].Update();
                pSprite_GIG_JackpotIconA[iLoop].Draw();
                pSprite_GIG_JackpotIconB[iLoop].Update();
                pSprite_GIG_JackpotIconB[iLoop].Draw();
                pSprite_GIG_JackpotIconC[iLoop].Update();
                pSprite_GIG_JackpotIconC[iLoop].Draw();

                pSprite_GIG_JackpotIconD[iLoop].Update();
                pSprite_GIG_JackpotIconD[iLoop].Draw();

                pSprite_GIG_Frame[iLoop].Update();
                pSprite_GIG_Frame[iLoop].Draw();

            }


            spriteGIGOverlay.Update();
			spriteGIGOverlay.Draw();
			for (int i = 0; i < 5; i++)
			{
				// Each paytable is clipped to its rect and the clip is removed straight after, so
				// later sprites are not clipped.
				DrawUtils.SetClipRect(pRect_Paytable[i]);
				pSprite_PayTable[i].Update();
				pSprite_PayTable[i].Draw();
				DrawUtils.UnSetClipRect();
			}

			for (iLoop = 0; iLoop < mGIG_Reels.Length; iLoop++)
			{
				pSprite_GIG_Frame[iLoop].Draw();
                
				mGIG_Reels[iLoop].RenderReelSetOwnedByGameInGame();
			}
			// Once a reel set has been pushed, the active game is drawn again after the others so
			// it sits over them; the index is set in PLAY_INTRO before any push.
			if (GIGActiveReelSet.Count > 0)
			{
				pSprite_GIG_Frame[iCurrentActiveGIG].Draw();
				mGIG_Reels[iCurrentActiveGIG].RenderReelSetOwnedByGameInGame();
			}

			assetmap_GP.sprite_GIGIntro.Update();
			assetmap_GP.sprite_GIGIntro.Draw();
			if ( GIGActiveReelSet.Count > 0 )
			{
				pSprite_GIG_WinBox[iCurrentActiveGIG].Draw();
				pSprite_GIG_WinTxt[iCurrentActiveGIG].Draw();

                pSprite_GIG_WinBoxUpper[iCurrentActiveGIG].Draw();
                pSprite_GIG_JackpotText[iCurrentActiveGIG].Draw();

                pSprite_GIG_JackpotIconA[iCurrentActiveGIG].Draw();
                pSprite_GIG_JackpotIconB[iCurrentActiveGIG].Draw();
                pSprite_GIG_JackpotIconC[iCurrentActiveGIG].Draw();
                pSprite_GIG_JackpotIconD[iCurrentActiveGIG].Draw();

            }

			for (int i = 0; i < 5; i++)
			{
				DrawSprites(pSprite_Payline[i]);
			}
		}

		private void DrawSprites(PhantomSprite[] sprites)
		{
			for( int iLoop = 0; iLoop < sprites.Length; iLoop++ )
			{
				sprites[iLoop].Update();
				sprites[iLoop].Draw();
			}
		}
        
		/// <summary>
		/// Timer callback scheduled by the count-up.
		/// </summary>
		public void ClearActionForCelebration()
		{
			pSlotCelebrationManager.StopCelebrations();
		}

		/// <summary>
		/// Ends the active game's payline cycle, stops the recycle timer and clears the payline
		/// blinks of all five slots.
		/// </summary>
		public void ClearActionForPayline()
		{
			int iCurrentActiveGIG = _iCurrentActiveGIG;
			mGIG_Reels[iCurrentActiveGIG].ReelSetForGameInGame.EndPaylineCycle(false);
			HydraTime.StopTimer(nRecyclePaylinesTimerId, false);
			for( int iLoop = 0; iLoop < pSprite_Payline.Length; iLoop++ )
			{
				ClearActionQueueForSprites(pSprite_Payline[iLoop]);
			}
		}

		/// <summary>
		/// Cancels each sprite's pending actions and queues a fade to 0 at the current time.
		/// </summary>
		private void ClearActionQueueForSprites(PhantomSprite[] pSprite)
		{
			for( int iLoop = 0; iLoop < pSprite.Length; iLoop++ )
			{
				pSprite[iLoop].ClearActionsQueue();
				pSprite[iLoop].QueueFade(HydraTime.Time, 0f, 0f);
			}
		}

		/// <summary>
		/// Clears the paylines of all slots and all twelve paytable highlighters.
		/// </summary>
		private void ClearActionqQueueOfAssets()
		{
			for( int iLoop = 0; iLoop < pSprite_Payline.Length; iLoop++ )
			{
				ClearActionQueueForSprites(pSprite_Payline[iLoop]);
			}
			ClearActionQueueForSprites(pSprite_GIG_Paytable_Highlighter);
		}
	}
}
