/*
 * Runs a bonus in which up to five small reel machines are introduced, spun and paid one after
 * another, one machine for each main-reel column that holds a trigger symbol. InitBonus places
 * each machine's frame, logo, payline and reels over its trigger symbol and works out its
 * progressive amount. UpdateBonus then steps a state machine from intro through spin, count-up and
 * outro, and returns to the intro while trigger symbols remain. Each wait is a queued action on a
 * dummy sprite, and the next state runs only once that action completes; SpinCompleteGIG picks
 * count-up or outro once the active machine's reels stop. Update and Draw must be called every
 * frame, and with insta-spins most sounds, fades and waits are skipped.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD {
    using System.Collections.Generic;
    using UnityEngine;

    public class HotShotProgressiveDualWheelHDGIGBonus {
        private const float _FLOAT0 = 0.0f;
        private const float _FLOAT1 = 1.0f;
        private const float _FLOAT_HALF = 0.5f;
        /// <summary>
        /// In milliseconds, because it is added to times from PhantomGetTimeMS; it is how long a
        /// pay chart takes to slide in or out.
        /// </summary>
        private const float _PAY_MOVE_DURATION = 1500.0f;
        /// <summary>
        /// One payline blink step in milliseconds. Twice this value is passed to Spin and is also
        /// added as the pause after the outro slide.
        /// </summary>
        private const float _BLINK = 250.0f;

        /// <summary>
        /// Substates of UpdateBonus. STATE_WAIT_REEL_STOP has no case there and changes only when
        /// SpinCompleteGIG sets count-up or outro. STATE_LIMBO is the end state that IsFinished
        /// checks for.
        /// </summary>
        private const int STATE_INITIAL = 0;
        private const int STATE_PLAY_INTRO = 1;
        private const int STATE_SPIN_REEL = 2;
        private const int STATE_WAIT_REEL_STOP = 3;
        private const int STATE_DO_COUNTUP = 4;
        private const int STATE_PLAY_OUTRO = 5;
        private const int STATE_PAY_AND_LEAVE = 6;
        private const int STATE_LIMBO = 7;

        /// <summary>
        /// Layer indices in the AE compositions: 0 is where the fire particles attach on a pay
        /// chart, and 1 is the win box layer replaced by the win text.
        /// </summary>
        private const int LAYERS_GIG_Pays_Attach = 0;
        private const int LAYERS_SYM_B0_Reels_Win_CEL_GIG_MeterWin_FontRect = 1;

        /// <summary>
        /// The layer in each machine's pay chart that receives its progressive amount text. The
        /// constructor puts these into an array in machine order 0 to 4.
        /// </summary>
        private const int LAYERS_GIG_Pays_Blazing_GamePAY_MainTallyFontBox_Rect = 25;
        private const int LAYERS_GIG_Pays_DiamondLine_GamePAY_MainTallyFontBox_Rect = 31;
        private const int LAYERS_GIG_Pays_DoubleJackpot_GamePAY_MainTallyFontBox_Rect = 30;
        private const int LAYERS_GIG_Pays_TripleJackpot_GamePAY_MainTallyFontBox_Rect = 35;
        private const int LAYERS_GIG_Pays_BlazingSevenTimes_GamePAY_MainTallyFontBox_Rect = 31;

        /// <summary>
        /// The point (0.5, 0.5). It anchors the sprites created here and is where a pay chart
        /// slides to.
        /// </summary>
        private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);

        /// <summary>
        /// Draws nothing. Its queued dummy actions are the waits between substates, and UpdateBonus
        /// acts only when its queue is complete.
        /// </summary>
        private PhantomSprite pSprite_DummyTimer = new PhantomSprite();
        private PhantomSprite pSprite_PayFire;
        private PhantomSprite[] pSprite_GIG_Frame;
        private PhantomSprite[] pSprite_GIG_Logos;
        private PhantomSprite[] pSprite_GIG_Pays;
        private PhantomSprite[] pSprite_GIG_PaysProgWin;
        private PhantomSprite[] pSprite_GIG_WinBox;
        private PhantomSprite[] pSprite_GIG_WinTxt;
        private PhantomSprite[] pSprite_Payline;
        private PhantomSprite[] pSprite_GIG_PayAmounts;
        private PhantomSprite[] pSprite_GIG_Statics;
        /// <summary>
        /// One per machine; counts the win up on that machine's win box text.
        /// </summary>
        private CreditAccumulator[] pAccum_WinTxt;

        /// <summary>
        /// -1 until the first intro picks a machine. After that it indexes every per-machine array.
        /// </summary>
        private int _iCurrentActiveGIG = -1;
        /// <summary>
        /// How many highest-paying symbols have landed in order during the active machine's current
        /// spin. It selects the landing sound.
        /// </summary>
        private int iNumHighGIGLanded;
        /// <summary>
        /// Image index of each machine's highest-paying symbol, in machine order.
        /// </summary>
        private int[] iHighestPayingGIGSymbol;
        private int iSubstate;
        /// <summary>
        /// Per machine, the bet multipliers shown on its pay chart. Entry i goes to pay amount text
        /// sprite i.
        /// </summary>
        private int[][] iPaychartMultipliers;

        /// <summary>
        /// Queue of trigger symbols, taken from the front at each intro. The bonus ends once it is
        /// empty.
        /// </summary>
        private List<HydraSymbol> hydraSymbols_GIGsymbols;
        /// <summary>
        /// Which machines paid this bonus; ShowWinBox uses it.
        /// </summary>
        private bool[] bReelsWon;
        private bool _bShowAsCash = true;
        private long lBetAmount;
        private long lReelWinAmount;
        /// <summary>
        /// Progressive amount per machine: its meter multiplier times the bet.
        /// </summary>
        private long[] lProgWinAmount;
        private PhantomRect pRect_ReelFrame;
        /// <summary>
        /// Below mid-screen by the reel frame height. Pay charts start here and slide back here.
        /// </summary>
        private PhantomPoint pPoint_PaysOffScreen;

        private PhantomSample[] pSample_GIG;
        private PhantomSample[] pSample_GIG_VoiceOver;
        private PhantomSprite pSprite_SoundController;
        private bool bInstaSpinsEnabled = false;

        private NewGameInGame[] mGIG_Reels;

        private long lTotalWinAmount;
        /// <summary>
        /// Must be set before InitBonus, with at least as many entries as the highest reel index
        /// used.
        /// </summary>
        private long[] lProgMeterMultipers;

        private HotShotProgressiveDualWheelHDSlotCelebrations pSlotCelebrationManager;

        private PhantomRect pRect_SymSize;
        private bool _pausedBetweenSpin = false;
        private bool bCheatShowGIGs = false;

        protected bool ShowAsCash {
            get { return this._bShowAsCash; }
            set { this._bShowAsCash = value; }
        }

        /// <summary>
        /// Builds five of every per-machine sprite, so aeLogos, aePays and texGigStatics need at
        /// least five entries. sample_GIG is indexed up to 9. The frame and win box compositions
        /// are passed once and cloned per machine so each copy animates on its own, while logo and
        /// pay compositions are used as given.
        /// </summary>
        public HotShotProgressiveDualWheelHDGIGBonus(AnimatingAEComposition aeFrame, AnimatingAEComposition[] aeLogos, AnimatingAEComposition[] aePays, AnimatingAEComposition aeWinBox, PhantomFont fontWin,
            PhantomFont fontProg, PhantomRect rectReelFrame, PhantomTexture texPayline, PhantomTexture texPaylineDiamond, PhantomSample[] sample_GIG, PhantomSample[] sample_GIG_VoiceOver, bool bInstaSpinsEnabledIn,
            float textWidthWin, float textWidthPayProg, float textWidthPayRegular, PhantomParticleSystem particleFire, PhantomTexture[] texGigStatics, bool bShowAsCash = true) {
            // Indexed by machine. Picks the layer in that machine's pay chart that will hold its
            // progressive text.
            int[] layer_Reel_GamePAY_MainTallyFontBox = {
                HotShotProgressiveDualWheelHDGIGBonus.LAYERS_GIG_Pays_Blazing_GamePAY_MainTallyFontBox_Rect,
                HotShotProgressiveDualWheelHDGIGBonus.LAYERS_GIG_Pays_DiamondLine_GamePAY_MainTallyFontBox_Rect,
                HotShotProgressiveDualWheelHDGIGBonus.LAYERS_GIG_Pays_DoubleJackpot_GamePAY_MainTallyFontBox_Rect,
                HotShotProgressiveDualWheelHDGIGBonus.LAYERS_GIG_Pays_TripleJackpot_GamePAY_MainTallyFontBox_Rect,
                HotShotProgressiveDualWheelHDGIGBonus.LAYERS_GIG_Pays_BlazingSevenTimes_GamePAY_MainTallyFontBox_Rect
            };
            this.bInstaSpinsEnabled = bInstaSpinsEnabledIn;
            this.pRect_ReelFrame = rectReelFrame;
            this.pPoint_PaysOffScreen = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF + this.pRect_ReelFrame.h);
            this.pSprite_GIG_Frame = new PhantomSprite[5];
            this.pSprite_GIG_Logos = new PhantomSprite[5];
            this.pSprite_GIG_Pays = new PhantomSprite[5];
            this.pSprite_GIG_PaysProgWin = new PhantomSprite[5];
            this.pSprite_GIG_WinBox = new PhantomSprite[5];
            this.pSprite_GIG_WinTxt = new PhantomSprite[5];
            this.pSprite_Payline = new PhantomSprite[5];
            this.pSprite_GIG_Statics = new PhantomSprite[5];
            this.pAccum_WinTxt = new CreditAccumulator[5];
            this.ShowAsCash = bShowAsCash;
            for (int i = 0; i < 5; i++) {
                this.pSprite_GIG_Frame[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeFrame.Clone(), this._CENTER, _FLOAT0);
                this.pSprite_GIG_Logos[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeLogos[i], this._CENTER, _FLOAT0);
                this.pSprite_GIG_Pays[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aePays[i], this._CENTER, _FLOAT0);
                this.pSprite_GIG_WinBox[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWinBox.Clone(), this._CENTER, _FLOAT0);
                this.pSprite_GIG_WinTxt[i] = PhantomSpriteFactory.CreateFontSprite(fontWin, new PhantomPoint(), _FLOAT1, string.Empty, _FLOAT1);
                this.pSprite_GIG_WinTxt[i].SetDrawWithinWidth(textWidthWin);
                this.pSprite_GIG_PaysProgWin[i] = PhantomSpriteFactory.CreateFontSprite(fontProg, new PhantomPoint(), _FLOAT1, string.Empty, _FLOAT1);
                this.pSprite_GIG_PaysProgWin[i].SetDrawWithinWidth(textWidthPayProg);
                // The win text sprite replaces a layer inside the win box composition, so it draws
                // as part of that box.
                this.pSprite_GIG_WinBox[i].GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_SYM_B0_Reels_Win_CEL_GIG_MeterWin_FontRect, this.pSprite_GIG_WinTxt[i], false);
                this.pSprite_GIG_Pays[i].GetAEComp().ReplaceLayerWithPhantomSprite(layer_Reel_GamePAY_MainTallyFontBox[i], this.pSprite_GIG_PaysProgWin[i], false);
                // Pay charts start off-screen. The intro slides the active one in.
                this.pSprite_GIG_Pays[i].SetMidPosition(this.pPoint_PaysOffScreen);
                this.pAccum_WinTxt[i] = new CreditAccumulator(this.pSprite_GIG_WinTxt[i]);
                this.pAccum_WinTxt[i].SetUsesAbbreviatedMoneyString(true);
                this.pAccum_WinTxt[i].ShowAsCash = bShowAsCash;
                // Machine 1 uses the diamond payline texture, and every other machine uses the
                // plain one.
                this.pSprite_Payline[i] = PhantomSpriteFactory.CreateTextureSprite(i == 1 ? texPaylineDiamond : texPayline, _CENTER, _FLOAT0);
                this.pSprite_GIG_Statics[i] = PhantomSpriteFactory.CreateTextureSprite(texGigStatics[i], _CENTER, _FLOAT0);
            }
            this.lProgWinAmount = new long[5];
            // Nine pay amount text sprites shared by all five pay charts. Nine is the longest
            // multiplier row, and SetPayChartAmounts rewrites their text for whichever machine is
            // active.
            this.pSprite_GIG_PayAmounts = new PhantomSprite[9];
            for (int i = 0; i < this.pSprite_GIG_PayAmounts.Length; i++) {
                this.pSprite_GIG_PayAmounts[i] = PhantomSpriteFactory.CreateFontSprite(fontWin, new PhantomPoint(), _FLOAT1, string.Empty, _FLOAT1);
                this.pSprite_GIG_PayAmounts[i].SetDrawWithinWidth(textWidthPayRegular);
            }
            // Must come after the pay chart sprites and pay amount sprites exist, because it
            // places the amount sprites into the pay chart layers.
            this.InitPayChartWinAmounts();
            this.pSample_GIG = sample_GIG;
            this.pSample_GIG_VoiceOver = sample_GIG_VoiceOver;
            this.pSprite_SoundController = new PhantomSprite();
            this.iHighestPayingGIGSymbol = new int[] { 15, 21, 30, 37, 44 };
            // Fire particles attached to the active pay chart during its intro and stopped when
            // the spin starts.
            this.pSprite_PayFire = PhantomSpriteFactory.CreateParticleSprite(particleFire, this._CENTER, _FLOAT1, true, true);
        }

        public int iCurrentActiveGIG { get { return this._iCurrentActiveGIG; } }

        /// <summary>
        /// Must be set before InitBonus, Update or Draw, which all index these machines.
        /// </summary>
        public NewGameInGame[] GIG_Reels { set { this.mGIG_Reels = value; } }

        public long TotalWinAmount { get { return this.lTotalWinAmount; } }

        public long[] ProgMeterMultipers { set { this.lProgMeterMultipers = value; } }

        public HotShotProgressiveDualWheelHDSlotCelebrations SlotCelebrationManager { set { this.pSlotCelebrationManager = value; } }

        /// <summary>
        /// Used by InitBonus to place each payline half a symbol height from the symbol's middle.
        /// </summary>
        public PhantomRect Rect_SymSize { set { this.pRect_SymSize = value; } }

        public bool pausedBetweenSpin { set { this._pausedBetweenSpin = value; } }

        public bool CheatShowGIGs { set { this.bCheatShowGIGs = value; } }

        /// <summary>
        /// The symbol list is kept by reference, not copied, and UpdateBonus removes entries from
        /// it, so the caller's list is emptied as the bonus runs. It must hold at least one symbol.
        /// Each symbol's reel column becomes its machine index.
        /// </summary>
        public void InitBonus(List<HydraSymbol> hydraSymbols, long betAmount) {
            this.lBetAmount = betAmount;
            this.iSubstate = HotShotProgressiveDualWheelHDGIGBonus.STATE_INITIAL;
            this._iCurrentActiveGIG = -1;
            this.lTotalWinAmount = 0;
            this.bReelsWon = new bool[5];
            this.hydraSymbols_GIGsymbols = hydraSymbols;
            for (int i = 0; i < hydraSymbols_GIGsymbols.Count; i++) {


                PhantomPoint pointLogo = this.hydraSymbols_GIGsymbols[i].GetMidPosition();
                // Example: a symbol middle at y 0.60 with symbol height 0.20 puts the payline at y
                // 0.50.
                PhantomPoint pointPayline = new PhantomPoint(pointLogo.x, pointLogo.y - this.pRect_SymSize.h * _FLOAT_HALF);
                int gigID = this.hydraSymbols_GIGsymbols[i].SymbolPosition.reel;

                if (!this.bInstaSpinsEnabled) {
                    this.pSprite_GIG_Frame[gigID].SetMidPosition(pointLogo);
                    this.pSprite_GIG_Logos[gigID].SetMidPosition(pointLogo);
                    this.pSprite_GIG_WinBox[gigID].SetMidPosition(pointLogo);
                    this.pSprite_Payline[gigID].SetMidPosition(pointPayline);
                    this.mGIG_Reels[gigID].RepositionWithCenter(pointPayline);
                    this.pSprite_GIG_Statics[gigID].SetMidPosition(pointLogo);
                    // The static image shows at full until ShowGIG swaps it for the live reels.
                    this.pSprite_GIG_Statics[gigID].SetFadeLevel(_FLOAT1);
                }

                // Example: a meter multiplier of 500 on a 100-penny bet gives 50000 pennies.
                this.lProgWinAmount[gigID] = this.lProgMeterMultipers[gigID] * this.lBetAmount;
                if (!this.bInstaSpinsEnabled) {
                    this.pSprite_GIG_PaysProgWin[gigID].SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.lProgWinAmount[gigID], true, (this.lBetAmount >= 100), false, 1, this.ShowAsCash));
                }
            }
            // Clears every accumulator so win text from a previous bonus does not carry over.
            for (int i = 0; i < this.pAccum_WinTxt.Length; i++) {
                this.pAccum_WinTxt[i].Reset();
            }
            ResetGIGReelStops();
            // The cheat flag shows every triggered machine at once instead of one at a time.
            if (this.bCheatShowGIGs) {
                this.ShowGIGCheat();
            }
        }

        private void ShowGIGCheat() {
            for (int i = 0; i < this.hydraSymbols_GIGsymbols.Count; i++) {
                int gigID = this.hydraSymbols_GIGsymbols[i].SymbolPosition.reel;
                this.ShowGIG(gigID);
            }
        }

        /// <summary>
        /// Acts only when the machine's reels are not yet visible, so a second call after the cheat
        /// has no effect. With insta-spins, activation is queued with a delay of 0.0001 instead of
        /// zero.
        /// </summary>
        private void ShowGIG(int gigID) {
            if (!this.mGIG_Reels[gigID].ReelSetForGameInGame.GetIsVisible()) {
                this.pSprite_GIG_Statics[gigID].SetFadeLevel(_FLOAT0);
                this.mGIG_Reels[gigID].QueueActivation(this.bInstaSpinsEnabled ? 0.0001f : _FLOAT0);
                this.pSprite_GIG_Frame[gigID].SetFadeLevel(_FLOAT1);
                this.pSprite_GIG_Logos[gigID].SetFadeLevel(_FLOAT1);
            }
        }

        /// <summary>
        /// Puts every reel of every machine at stop 20 before a new bonus.
        /// </summary>
        private void ResetGIGReelStops() {
            for (int i = 0; i < this.mGIG_Reels.Length; i++) {
                for (int j = 0; j < this.mGIG_Reels[i].ReelSetForGameInGame.GetNumberOfReels(); j++) {
                    this.mGIG_Reels[i].ReelSetForGameInGame.GetReel(j).SetReelPosition(20);
                }
            }
        }

        /// <summary>
        /// Counts highest-paying symbols that land in order on the active machine, so it must be
        /// called only while a machine is active. A row 2 match counts only when the reel ID equals
        /// the current count: reel 0 matches, giving 1 and sample 4; reel 1 matches, giving 2 and
        /// sample 5; if reel 1 misses, a match on reel 2 is ignored. On machine 1, reel 1 after one
        /// landing checks rows 1 and 3 instead of row 2. The result is always 1000.
        /// </summary>
        public float HandleGigReelLanded(HydraSlotReel hSlotReel) {
            int slotReelID = hSlotReel.GetSlotReelID();
            if ((this._iCurrentActiveGIG == 1 && slotReelID == 1) && iNumHighGIGLanded == 1) {
                if (hSlotReel.GetSymbolImageIndex(1) == this.iHighestPayingGIGSymbol[this._iCurrentActiveGIG] && hSlotReel.GetSymbolImageIndex(3) == this.iHighestPayingGIGSymbol[this._iCurrentActiveGIG]) {
                    this.iNumHighGIGLanded++;
                    this.PlayHighestGIGLandingSound(this.iNumHighGIGLanded);
                }
            }
            else if (hSlotReel.GetSymbolImageIndex(2) == this.iHighestPayingGIGSymbol[this._iCurrentActiveGIG]) {
                if (slotReelID == this.iNumHighGIGLanded) {
                    this.iNumHighGIGLanded++;
                    this.PlayHighestGIGLandingSound(this.iNumHighGIGLanded);
                }
            }
            return 1000f;
        }

        /// <summary>
        /// A count above 3 plays nothing.
        /// </summary>
        private void PlayHighestGIGLandingSound(int numSymLanded) {
            if (numSymLanded == 1) {
                this.pSample_GIG[4].Play();
            }
            else if (numSymLanded == 2) {
                this.pSample_GIG[5].Play();
            }
            else if (numSymLanded == 3) {
                this.pSample_GIG[6].Play();
            }
        }

        /// <summary>
        /// Sample 9 is the spin loop started in STATE_SPIN_REEL. A positive win is added to the
        /// total and leads to the count-up; otherwise the outro comes next.
        /// </summary>
        public void SpinCompleteGIG() {
            this.pSample_GIG[9].Stop();
            this.lReelWinAmount = this.mGIG_Reels[this._iCurrentActiveGIG].CalculateAndGetWinnings();
            if (this.lReelWinAmount > 0) {
                this.bReelsWon[this._iCurrentActiveGIG] = true;
                this.lTotalWinAmount += this.lReelWinAmount;
                this.iSubstate = HotShotProgressiveDualWheelHDGIGBonus.STATE_DO_COUNTUP;
            }
            else {
                this.iSubstate = HotShotProgressiveDualWheelHDGIGBonus.STATE_PLAY_OUTRO;
            }
        }

        /// <summary>
        /// Nothing runs while the dummy timer still has queued actions. t starts at the current
        /// time, and each state queues a dummy action at the time its animations end. With
        /// insta-spins no waits are queued, so states follow one per call.
        /// </summary>
        public void UpdateBonus() {
            float t = PhantomUtil.PhantomGetTimeMS();
            if (this.pSprite_DummyTimer.ActionsComplete()) {
                switch (this.iSubstate) {
                    case STATE_INITIAL:
                        if (!this.bInstaSpinsEnabled) {
                            this.pSample_GIG[0].Play();
                            // Adds the intro sample's length so STATE_PLAY_INTRO waits until it
                            // finishes.
                            t += this.pSample_GIG[0].GetSampleLength();
                            this.pSprite_DummyTimer.QueueDummyAction(t, _FLOAT0);
                        }
                        this.iSubstate = STATE_PLAY_INTRO;
                        break;
                    case STATE_PLAY_INTRO:
                        // The IsPlaying check starts the looping sample only once, not again on
                        // later rounds.
                        if (!this.bInstaSpinsEnabled && !this.pSample_GIG[1].IsPlaying()) {
                            this.pSample_GIG[1].Loop();
                        }
                        // Takes the next trigger symbol from the front. STATE_PLAY_OUTRO returns
                        // here only while the list is not empty.
                        HydraSymbol sym = this.hydraSymbols_GIGsymbols[0];
                        this.hydraSymbols_GIGsymbols.RemoveAt(0);
                        this._iCurrentActiveGIG = sym.SymbolPosition.reel;
                        this.SetPayChartAmounts(this._iCurrentActiveGIG);
                        if (!this.bInstaSpinsEnabled) {
                            this.pSample_GIG[3].Play();
                            this.pSprite_GIG_Pays[this._iCurrentActiveGIG].SetFadeLevel(_FLOAT1);
                            // The pay chart slides from off-screen to the centre over 1500 ms,
                            // with the fire attached to layer 0.
                            this.pSprite_GIG_Pays[this._iCurrentActiveGIG].QueueMoveFromCurrentPosition(t, this._CENTER, HotShotProgressiveDualWheelHDGIGBonus._PAY_MOVE_DURATION);
                            this.pSprite_PayFire.QueueStartAnimation(t);
                            this.pSprite_GIG_Pays[this._iCurrentActiveGIG].GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_GIG_Pays_Attach, this.pSprite_PayFire, false);
                            t += HotShotProgressiveDualWheelHDGIGBonus._PAY_MOVE_DURATION;
                        }
                        // BlinkPayline always returns 1000, the length of its four 250 ms steps.
                        // Example: with the slide starting at t0, the wait ends at t0 + 1500 +
                        // 1000 = t0 + 2500.
                        t += this.BlinkPayline(this.pSprite_Payline[this._iCurrentActiveGIG], t);
                        if (!this.bInstaSpinsEnabled) {
                            this.pSprite_DummyTimer.QueueDummyAction(t, _FLOAT0);

                        }
                        this.iSubstate = HotShotProgressiveDualWheelHDGIGBonus.STATE_SPIN_REEL;
                        break;
                    case STATE_SPIN_REEL:
                        if (!this.bInstaSpinsEnabled) {
                            this.pSample_GIG_VoiceOver[this._iCurrentActiveGIG].Play();
                        }
                        this.pSprite_PayFire.StopAnimation();
                        // Resets the landing count before each spin so HandleGigReelLanded starts
                        // again from reel 0.
                        this.iNumHighGIGLanded = 0;
                        this.ShowGIG(this._iCurrentActiveGIG);
                        // While paused between spins, the state stays at STATE_SPIN_REEL, so this
                        // step runs again on a later update.
                        if (!this._pausedBetweenSpin) {
                            this.mGIG_Reels[this._iCurrentActiveGIG].Spin(HotShotProgressiveDualWheelHDGIGBonus._BLINK * 2.0f);
                            if (!this.bInstaSpinsEnabled) {
                                this.pSample_GIG[9].Play();
                                t += _FLOAT0;
                                this.pSprite_DummyTimer.QueueDummyAction(t, _FLOAT0);
                                this.iSubstate = HotShotProgressiveDualWheelHDGIGBonus.STATE_WAIT_REEL_STOP;
                            }
                        }
                        break;
                    case STATE_DO_COUNTUP:
                        // The count-up length comes from the celebration manager, based on the bet
                        // and this machine's win.
                        float d = this.pSlotCelebrationManager.GetCountupDurationPublic(this.lBetAmount, this.lReelWinAmount);
                        if (!this.bInstaSpinsEnabled) {
                            this.pSprite_GIG_WinBox[this._iCurrentActiveGIG].SetFadeLevel(_FLOAT1);
                        }
                        // The accumulator counts this machine's win up from time t over d
                        // milliseconds.
                        this.pAccum_WinTxt[this._iCurrentActiveGIG].Add(this.lReelWinAmount, d, t);
                        if (!this.bInstaSpinsEnabled) {
                            // Sample 7 plays during the count-up and is stopped at its end, when
                            // sample 8 starts; the dummy wait ends at that same time.
                            this.pSprite_SoundController.QueuePlaySound(t, this.pSample_GIG[7]);
                            t += d;
                            this.pSprite_SoundController.QueueStopSound(t, this.pSample_GIG[7]);
                            this.pSprite_SoundController.QueuePlaySound(t, this.pSample_GIG[8]);
                            this.pSprite_DummyTimer.QueueDummyAction(t, _FLOAT0);
                        }
                        this.iSubstate = HotShotProgressiveDualWheelHDGIGBonus.STATE_PLAY_OUTRO;
                        break;
                    case STATE_PLAY_OUTRO:
                        if (!this.bInstaSpinsEnabled) {
                            // The pay chart slides back off-screen, fades out when it arrives, and
                            // then 500 ms more pass, for a 2000 ms wait in total.
                            this.pSprite_GIG_Pays[this._iCurrentActiveGIG].QueueMoveFromCurrentPosition(t, this.pPoint_PaysOffScreen, HotShotProgressiveDualWheelHDGIGBonus._PAY_MOVE_DURATION);
                            this.pSprite_GIG_Pays[this._iCurrentActiveGIG].QueueFade(t + _PAY_MOVE_DURATION, _FLOAT1, _FLOAT0, _FLOAT0);
                            t += HotShotProgressiveDualWheelHDGIGBonus._PAY_MOVE_DURATION + HotShotProgressiveDualWheelHDGIGBonus._BLINK * 2.0f;
                            this.pSprite_DummyTimer.QueueDummyAction(t, _FLOAT0);
                        }
                        this.iSubstate = this.hydraSymbols_GIGsymbols.Count == 0 ? HotShotProgressiveDualWheelHDGIGBonus.STATE_PAY_AND_LEAVE : HotShotProgressiveDualWheelHDGIGBonus.STATE_PLAY_INTRO;
                        break;
                    case STATE_PAY_AND_LEAVE:
                        if (!this.bInstaSpinsEnabled) {
                            // Stops the looping sample and plays sample 2. Reset later stops
                            // sample 2 unless free spins are running.
                            this.pSample_GIG[1].Stop();
                            this.pSample_GIG[2].Play();
                        }
                        // Deactivates every shown machine but leaves it visible, so the results
                        // stay drawn until Reset hides them.
                        for (int i = 0; i < this.mGIG_Reels.Length; i++) {
                            if (this.mGIG_Reels[i].ReelSetForGameInGame.GetIsVisible()) {
                                this.mGIG_Reels[i].ReelSetForGameInGame.SetIsActive(false);
                            }
                        }
                        if (!this.bInstaSpinsEnabled) {
                            this.pSprite_DummyTimer.QueueDummyAction(t, _FLOAT0);
                        }
                        // STATE_LIMBO has no case. IsFinished reports true once this last wait has
                        // ended.
                        this.iSubstate = HotShotProgressiveDualWheelHDGIGBonus.STATE_LIMBO;
                        break;
                }
            }
        }

        /// <summary>
        /// Queues fade-in, fade-out, fade-in, fade-out, fade-in 250 ms apart, so the payline ends
        /// visible. The returned 1000 is fixed, not worked out from these steps.
        /// </summary>
        private float BlinkPayline(PhantomSprite spritePayline, float fTime) {
            if (!this.bInstaSpinsEnabled) {
                spritePayline.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                fTime += _BLINK;
                spritePayline.QueueFade(fTime, _FLOAT1, _FLOAT0, _FLOAT0);
                fTime += _BLINK;
                spritePayline.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                fTime += _BLINK;
                spritePayline.QueueFade(fTime, _FLOAT1, _FLOAT0, _FLOAT0);
                fTime += _BLINK;
                spritePayline.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);

            }
            return 1000f;
        }

        /// <summary>
        /// Acts only in STATE_PLAY_OUTRO, which STATE_DO_COUNTUP has already set by the time the
        /// count-up runs. It jumps the win text to its final value and clears pending waits so the
        /// outro runs on the next update. It also swaps the count-up sound for the end sound at
        /// once.
        /// </summary>
        public void AwardRemainingCredits() {
            if (this.iSubstate == HotShotProgressiveDualWheelHDGIGBonus.STATE_PLAY_OUTRO) {
                float currTime = PhantomUtil.PhantomGetTimeMS();
                this.pAccum_WinTxt[this._iCurrentActiveGIG].AwardRemainingCredits();
                this.pAccum_WinTxt[this._iCurrentActiveGIG].pSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.pAccum_WinTxt[this._iCurrentActiveGIG].GetCurrentValue(), true, (this.lBetAmount >= 100), false, 1, this.ShowAsCash));
                this.pSprite_DummyTimer.ClearActionsQueue();
                this.pSprite_SoundController.ClearActionsQueue();
                this.pSprite_SoundController.QueueStopSound(currTime, this.pSample_GIG[7]);
                this.pSprite_SoundController.QueuePlaySound(currTime, this.pSample_GIG[8]);
                this.iSubstate = HotShotProgressiveDualWheelHDGIGBonus.STATE_PLAY_OUTRO;
            }
        }

        /// <summary>
        /// Needs InitBonus first, which creates bReelsWon. Shows win boxes for machines that paid
        /// and paylines for machines whose reels are visible.
        /// </summary>
        public void ShowWinBox() {
            if (!this.bInstaSpinsEnabled) {
                for (int i = 0; i < this.bReelsWon.Length; i++) {
                    if (this.bReelsWon[i]) {
                        this.pSprite_GIG_WinBox[i].SetFadeLevel(_FLOAT1);
                    }
                    if (this.mGIG_Reels[i].ReelSetForGameInGame.GetIsVisible()) {
                        this.pSprite_Payline[i].SetFadeLevel(_FLOAT1);
                    }
                }
            }
        }

        public void HideWinBox() {
            if (!this.bInstaSpinsEnabled) {
                for (int i = 0; i < this.pSprite_GIG_WinBox.Length; i++) {
                    this.pSprite_GIG_WinBox[i].SetFadeLevel(_FLOAT0);
                    this.pSprite_Payline[i].SetFadeLevel(_FLOAT0);
                }
            }
        }

        public bool IsFinished() {
            if (this.iSubstate == STATE_LIMBO && this.pSprite_DummyTimer.ActionsComplete()) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hides and deactivates shown machines and fades out their frames, logos, win boxes and
        /// paylines. The static images are not faded here. The end sample keeps playing when free
        /// spins follow.
        /// </summary>
        public void Reset(bool doingFreeSpins) {
            for (int i = 0; i < this.mGIG_Reels.Length; i++) {
                if (this.mGIG_Reels[i].ReelSetForGameInGame.GetIsVisible()) {

                    this.mGIG_Reels[i].ReelSetForGameInGame.SetIsVisible(false);
                    this.mGIG_Reels[i].ReelSetForGameInGame.SetIsActive(false);
                }
                this.pSprite_GIG_Frame[i].SetFadeLevel(_FLOAT0);
                this.pSprite_GIG_Logos[i].SetFadeLevel(_FLOAT0);
                this.pSprite_GIG_WinBox[i].SetFadeLevel(_FLOAT0);
                this.pSprite_Payline[i].SetFadeLevel(_FLOAT0);
            }
            if (this.pSample_GIG[2].IsPlaying() && !doingFreeSpins) {
                this.pSample_GIG[2].Stop();
            }
        }

        /// <summary>
        /// Clears only the cheat flag; sprites and reels stay as they are.
        /// </summary>
        public void DeInit() {
            this.bCheatShowGIGs = false;
        }

        /// <summary>
        /// Ticks the dummy timer, the machines' reels, every accumulator and queued sounds. The
        /// accumulators are updated with the penny denomination and the current bet.
        /// </summary>
        public void Update() {
            this.pSprite_DummyTimer.Update();
            // Each machine's reels, and its spin-complete callback once they stop.
            for (int i = 0; i < this.mGIG_Reels.Length; i++) {
                this.mGIG_Reels[i].UpdateReelSetOwnedByGameInGame();
            }
            for (int i = 0; i < this.pAccum_WinTxt.Length; i++) {
                this.pAccum_WinTxt[i].Update(SlotMachineDenominations.PENNY, false, lBetAmount);
            }
            this.pSprite_SoundController.Update();
        }

        /// <summary>
        /// Draws back to front: statics, frames, reels, logos, win boxes, paylines. Pay charts are
        /// clipped to the reel frame, so the off-screen part of their slide stays hidden.
        /// </summary>
        public void Draw() {
            this.DrawSprites(this.pSprite_GIG_Statics);
            this.DrawSprites(this.pSprite_GIG_Frame);
            for (int i = 0; i < this.mGIG_Reels.Length; i++) {
                this.mGIG_Reels[i].RenderReelSetOwnedByGameInGame();
            }
            this.DrawSprites(this.pSprite_GIG_Logos);
            this.DrawSprites(this.pSprite_GIG_WinBox);
            this.DrawSprites(this.pSprite_Payline);
            DrawUtils.SetClipRect(this.pRect_ReelFrame);
            this.DrawSprites(this.pSprite_GIG_Pays);
            DrawUtils.UnSetClipRect();
        }

        /// <summary>
        /// Also updates each sprite, so queued moves and fades on these sprites advance only while
        /// Draw is being called.
        /// </summary>
        private void DrawSprites(PhantomSprite[] sprites) {
            for (int i = 0; i < sprites.Length; i++) {
                sprites[i].Update();
                sprites[i].Draw();
            }
        }

        /// <summary>
        /// Example: machine 0 on a 100-penny bet shows 100, 300, 400, 200, 500 and 1000 pennies.
        /// Only the first row-length slots are rewritten.
        /// </summary>
        private void SetPayChartAmounts(int iCurrentPayChart) {
            if (!this.bInstaSpinsEnabled) {
                for (int i = 0; i < this.iPaychartMultipliers[iCurrentPayChart].Length; i++) {
                    this.pSprite_GIG_PayAmounts[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.lBetAmount * this.iPaychartMultipliers[iCurrentPayChart][i], true, (this.lBetAmount >= 100), false, 1, this.ShowAsCash));
                }
            }
        }

        /// <summary>
        /// Each multiplier row pairs with the layer list of the same machine: entry i goes into
        /// layer payLayers[i] through shared sprite i. The row lengths are 6, 9, 8, 8 and 8.
        /// </summary>
        private void InitPayChartWinAmounts() {
            this.iPaychartMultipliers = new int[5][];
            this.iPaychartMultipliers[0] = new int[] { 1, 3, 4, 2, 5, 10 };
            this.iPaychartMultipliers[1] = new int[] { 1, 2, 3, 4, 5, 5, 10, 15, 25 };
            this.iPaychartMultipliers[2] = new int[] { 1, 2, 5, 10, 3, 15, 20, 25 };
            this.iPaychartMultipliers[3] = new int[] { 1, 2, 4, 5, 3, 10, 15, 20 };
            this.iPaychartMultipliers[4] = new int[] { 1, 1, 2, 3, 5, 10, 15, 25 };

            this.ReplaceGIGPaysLayers(0, new int[] { 19, 20, 21, 22, 23, 24 });
            this.ReplaceGIGPaysLayers(1, new int[] { 22, 23, 24, 25, 26, 27, 28, 29, 30 });
            this.ReplaceGIGPaysLayers(2, new int[] { 22, 23, 24, 25, 26, 27, 28, 29 });
            this.ReplaceGIGPaysLayers(3, new int[] { 27, 28, 29, 30, 31, 32, 33, 34 });
            this.ReplaceGIGPaysLayers(4, new int[] { 23, 24, 25, 26, 27, 28, 29, 30 });
        }

        private void ReplaceGIGPaysLayers(int iGIGReelID, int[] payLayers) {
            for (int i = 0; i < payLayers.Length; i++) {
                this.pSprite_GIG_Pays[iGIGReelID].GetAEComp().ReplaceLayerWithPhantomSprite(payLayers[i], this.pSprite_GIG_PayAmounts[i], false);
            }
        }
    }
}
