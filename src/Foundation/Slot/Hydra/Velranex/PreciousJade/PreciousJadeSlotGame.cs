/*
 * Runs a five-reel, four-row, 50-line slot with two reel sets: set 0 for base spins and set 1 for
 * free spins. The game switches between them by deactivating and hiding one set and activating and
 * showing the other. InitAssetBundles has to run before the other Init methods, because they all
 * read assetMapPreciousJade; the math model, symbols, reel sets, sprites and celebrations are then
 * built on top of it. When three or more scatters land on the active set, numbered bonus rounds
 * are queued, and InitBonus and UpdateBonus dispatch on that number to small state machines. Each
 * state machine waits on pSprite_BonusTimer and ends with CheckPayoutStatus. A pick among four
 * boxes fixes _lFreeSpinsAwarded, which then sets or raises the free-spin count, and after the
 * last free spin a tally counts up the free-spin winnings. While winning lines are shown, symbols
 * get per-instance animation copies that are later restored, and a debug window can force symbols
 * or scatter landings on each reel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PreciousJade
{
    public class PreciousJadeSlotGame : HydraReelSlotGame
    {
        #region Private Variables

        #region Player Data

        #endregion

        #region Symbols (Game-Mechanics)

        /// <summary>
        /// Main-game symbols, indexed by symbol id 0 to 11. pSymbol_Free holds the free-spin look
        /// of the same ids.
        /// </summary>
        private HydraSymbol[] pSymbol_Main;
        private HydraSymbol[] pSymbol_Free;
        /// <summary>
        /// Indexed [symbol id][copy 0 to 4]. Each copy has its own particle sprite, so several
        /// instances of one symbol on a winning line can animate apart from each other.
        /// </summary>
        private AnimatingAEComposition[][] pAEComp_Main;
        private AnimatingAEComposition[][] pAEComp_Free;
        private PreciousJadeAssetMap assetMapPreciousJade;
        /// <summary>
        /// Indexed [symbol id - 7][copy 0 to 4]. There is one texture sprite per royal instance on
        /// a line, and GetIndexForRoyalSymbols hands them out.
        /// </summary>
        private PhantomSprite[][] pSprite_RoyalSymbols;
        private PhantomSprite[][] pSprite_RoyalSymbols_Free;
        /// <summary>
        /// Indexed [reel][row]. Rows 1 to 4 match the visible-row numbers used by
        /// GetSymbolImageIndex, so entry 0 of each reel is allocated but never drawn or updated.
        /// These sprites stay at fade 0 until a winning line reveals still wilds over the landed
        /// wilds.
        /// </summary>
        private PhantomSprite[][] pSprite_DragonStaticSymbols;
        private PhantomSprite[][] pSprite_DragonStaticSymbols_Free;

        #endregion

        #region Phantom Assets

        #region Background & Reel Frame
        private PhantomSprite pSprite_ReelFrameMain;
        private PhantomSprite pSprite_BkgMain;
        private PhantomSprite pSprite_ReelFrameFree;
        private PhantomSprite pSprite_BkgFree;
        #endregion

        #region Payline Tally Sequence
        /// <summary>
        /// Anchor read from coord entry 0. Nearly every sprite in this class is created at this
        /// point and moved later if needed.
        /// </summary>
        private PhantomPoint _pMidPoint;
        private PhantomRect pRect_AllReels;
        private PhantomSprite pSprite_aeCompPaylineTally;
        private PhantomSprite pSprite_FontPaylineCreditValue;
        private PhantomSprite pSprite_FontBigWinCreditValue;
        #endregion

        #region Anticapatioin
        private PhantomSprite pSprite_anticipatioinOnReelFourth;
        private PhantomSprite pSprite_anticipatioinOnReelFivth;
        private PhantomSprite pSprite_Sound;
        /// <summary>
        /// Three emitters, placed over reels 2, 3 and 4 in InitPhantomSprites.
        /// </summary>
        private List<PhantomSprite> pSprite_anticipatioinPickem;
        #endregion

        #region PickOne Free Spin
        private PhantomSprite pSprite_particlePicOneTransIn;
        /// <summary>
        /// Free-spin value of each of the four boxes, indexed by button id. InitPickemBonus or
        /// InitRetriggerBonus fills it, and ResetSpinBasedVariables empties it every spin.
        /// </summary>
        private List<long> fsForEachJwelbox;
        /// <summary>
        /// After a count-up this holds the award plus one. Case 5 of UpdatePickemBonus uses it to
        /// tell whether the count-up has already been queued.
        /// </summary>
        private int _iFreeSpinAwardedCountUp;
        /// <summary>
        /// Value of the picked box. TriggerFreeSpins and the retrigger read it to set or raise the
        /// free-spin count.
        /// </summary>
        private long _lFreeSpinsAwarded;
        /// <summary>
        /// Current step of UpdatePickemBonus, 0 to 8.
        /// </summary>
        private int _iPickOneSubstate;
        private PhantomSprite pSprite_PickOneShowDoors;
        private PhantomSprite pSprite_PickOneShowDoorsRetrigger;
        private PhantomSprite pSprite_pickOneJwelBoxForDoorOpen;
        private PhantomSprite pSprite_PickOneAwardAnim;
        private PhantomSprite pSprite_PickOneparticle;
        /// <summary>
        /// This sprite is never drawn. Its queued dummy actions serve as the waits between bonus
        /// steps, and the steps check them with ActionsComplete.
        /// </summary>
        private PhantomSprite pSprite_BonusTimer;
        private PhantomSprite pSprite_aeFGWin;
        /// <summary>
        /// Set by HandleObjectPicked. The pick steps read it and clear it again.
        /// </summary>
        private bool bIsPicOneButtonClicked;
        private PhantomSprite pSprite_FontFGWin;
        private PhantomSprite pSprite_particleFGWin;
        private PhantomSprite pSprite_aeFGCredit;
        private PhantomSprite pSprite_aeFGCreditGreenRays;
        private PhantomSprite pSprite_aeFGCreditShine;
        private PhantomSprite pSprite_FontFGCredit;
        private PhantomSprite pSprite_partclePicOneOutro;
        /// <summary>
        /// Current step of UpdateFsTransIn; InitFreeSpinsTriggered sets it to 0.
        /// </summary>
        private int _iFsSubstate;
        private long _lFsCreditWon;
        /// <summary>
        /// Scatter count on the active set at the time the bonuses were queued. It selects the
        /// prize table for the box values.
        /// </summary>
        private int _iNumberOfBonusLanded;
        #endregion

        /// <summary>
        /// Running count of scatters over repeated scans in PlayNextScatterAnticipation. Each later
        /// scan counts a scatter on an earlier reel again.
        /// </summary>
        private int _iNumberOfScatterLanded;
        /// <summary>
        /// Scatters found on each landed reel, summed over the spin. The bell on the last reel
        /// depends on this total.
        /// </summary>
        private int _iNumberOfScatterSymbol;
        /// <summary>
        /// Makes sure the still dragons are placed only once per spin, on the first winning line
        /// shown.
        /// </summary>
        private bool isDragonWildSymbolLanded;

        /// <summary>
        /// Timed actions advanced in RenderGameOverlay and removed once complete. In this class
        /// only the tally count-up is ever added.
        /// </summary>
        protected List<PreciousJadeAction> pList_Actions;

        #region Paybox Animation
        private List<HydraPickemObject> pList_PickemObjects;
        /// <summary>
        /// Winning symbols that RenderSymbolOverlayLayer draws again above the reels. The
        /// second-layer list is drawn after this one.
        /// </summary>
        private List<HydraSymbol> pList_SymbolsOnOverlayLayer;

        private List<HydraSymbol> pList_SymbolsOnOverlayLayer_SecondLayer;

        #endregion
        /// <summary>
        /// Parallel lists: entry i holds a symbol whose animation was swapped, and the composition
        /// that symbol had before the swap.
        /// </summary>
        private List<HydraSymbol> ListOfWiningSymbols;
        private List<AnimatingAEComposition> ListOfWiningSymbol_Aecomps;

        /// <summary>
        /// Next free copy index for each symbol id on the current line. The RoyalSym counters below
        /// do the same for the royal texture sprites.
        /// </summary>
        private int iCounter_SYMBOL_WILD;
        private int iCounter_SYMBOL_A;
        private int iCounter_SYMBOL_B;
        private int iCounter_SYMBOL_C;
        private int iCounter_SYMBOL_D;
        private int iCounter_SYMBOL_E;
        private int iCounter_SYMBOL_F;
        private int iCounter_SYMBOL_G;
        private int iCounter_SYMBOL_H;
        private int iCounter_SYMBOL_I;
        private int iCounter_SYMBOL_J;
        private int iCounter_SYMBOL_SCATTER;
        private int iCounter_RoyalSym_G;
        private int iCounter_RoyalSym_H;
        private int iCounter_RoyalSym_I;
        private int iCounter_RoyalSym_J;
        #endregion

        private HydraVelranexAssetMap pAssetMap_Velranex;

        #region FreeSpin Variables

        /// <summary>
        /// Current step of UpdateFsTransOutTally: 2, 3 or 4.
        /// </summary>
        private int _iFsTallySubstate = -1;
        /// <summary>
        /// Current step of UpdateRetriggerBonus: 0 to 6.
        /// </summary>
        private int _iFsRetrigSubstate = -1;
        /// <summary>
        /// Button id of the picked box, or -1 before any pick.
        /// </summary>
        private int _iJwelBoxIdSelected = -1;

        #endregion

        #endregion

        PreciousJadeMathModel pjMathModel;

        /// <summary>
        /// Cheat symbol chosen for each reel: -1 means off, and otherwise a value from 0 to 11,
        /// cycled by that reel's button.
        /// </summary>
        private int iCheatReel0MysterySymbolIndex = -1;
        private int iCheatReel1MysterySymbolIndex = -1;
        private int iCheatReel2MysterySymbolIndex = -1;
        private int iCheatReel3MysterySymbolIndex = -1;
        private int iCheatReel4MysterySymbolIndex = -1;

        private bool isMysteryCheatOff = true;

        private int cheatMysterySymbolIndex = -1;
        /// <summary>
        /// Cheat window button indexes of the five reel buttons, recorded as each button is added.
        /// </summary>
        private int[] cheatButtonIndexes = new int[5];

        #region SubClasses

        /// <summary>
        /// A timed task that RenderGameOverlay runs once per frame until IsComplete returns true.
        /// </summary>
        protected abstract class PreciousJadeAction
        {
            protected PreciousJadeAction() {}

            public abstract void Update();
            public abstract bool IsComplete();
        }

        /// <summary>
        /// Counts a sprite's numeric text up by a fixed amount between a start time and the start
        /// plus a duration. It can play an optional trigger sound when counting starts and a
        /// stinger near the end.
        /// </summary>
        protected class PreciousJadeNumberIncrementer : PreciousJadeAction
        {
            public delegate string ValueToStringDelegate(long lValue);
            
            private readonly PhantomSprite pSprite;
            private readonly PhantomSample pTriggerSample;
            private readonly PhantomSample pStingerSample;
            private readonly long iStartNum;
            private readonly double dRange;
            private readonly float fStartTime;
            private readonly float fEndTime;
            private readonly ValueToStringDelegate funcValueToString;

            private bool bTriggerSamplePlayed;
            private bool bStingerSamplePlayed;
            private readonly float fStringerOffsetFromEndTime = 1.0f;

            /// <summary>
            /// The start value is parsed from the sprite's current text, so that text must be a
            /// plain integer when the incrementer is constructed. InitFsTransOutTally sets it to
            /// "0" first, and long.Parse throws on any other kind of text.
            /// </summary>
            public PreciousJadeNumberIncrementer(PhantomSprite pSprite, PhantomSample pTriggerSample, PhantomSample pStingerSample, long iIncrementNum, float fStartTime, float fDuration, ValueToStringDelegate funcValueToString = null)
            {
                this.pSprite = pSprite;
                this.pTriggerSample = pTriggerSample;
                this.pStingerSample = pStingerSample;
                this.iStartNum = long.Parse(this.pSprite.GetText());
                this.dRange = iIncrementNum;
                this.fStartTime = fStartTime;
                this.fEndTime = this.fStartTime + fDuration;
                this.funcValueToString = funcValueToString;
            }
            
            public override void Update()
            {
                double dInterp = 0;
                float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
                
                // The stinger fires once, when the current time comes within
                // fStringerOffsetFromEndTime of fEndTime. If the trigger sound was started, it is
                // stopped first.
                if (pStingerSample != null && !bStingerSamplePlayed && fCurrentTime + fStringerOffsetFromEndTime >= fEndTime)
                {
                    bStingerSamplePlayed = true;
                    
                    if (bTriggerSamplePlayed && pTriggerSample != null)
                        pTriggerSample.Stop();
                    
                    pStingerSample.Play();
                }

                // After the end the value is pinned to the full amount. Before fStartTime, dInterp
                // stays 0 and the starting number is written again each frame.
                if (fCurrentTime > fEndTime)
                {
                    // Almost Done!
                    dInterp = 1;
                }
                else if (fCurrentTime > fStartTime)
                {
                    if (!bTriggerSamplePlayed)
                    {
                        bTriggerSamplePlayed = true;
                        
                        // A zero increment has nothing to count, so the stinger plays straight
                        // away and the trigger sound is never started.
                        if (dRange == 0)
                        {
                            bStingerSamplePlayed = true;
                            
                            if (pStingerSample != null)
                                pStingerSample.Play();
                        }
                        else if (pTriggerSample != null)
                        {
                            pTriggerSample.Play();
                        }
                    }

                    // Linear progress between start and end. For example, with start 1000,
                    // duration 20000 and increment 500, at time 11000 dInterp is 0.5 and the text
                    // shows the start value plus 250.
                    dInterp = (fCurrentTime - fStartTime) / (fEndTime - fStartTime);
                }

                // Set the Value
                long iRetValue = iStartNum + (long)System.Math.Round(dInterp * dRange);
                // A formatter, when one is given, decides what is displayed; otherwise the plain
                // number is shown.
                string pRetString = funcValueToString != null ? funcValueToString.Invoke(iRetValue) : iRetValue.ToString();
                pSprite.SetText(pRetString);
            }
            
            public override bool IsComplete()
            {
                // Compares against fEndTime only, so an incrementer whose start lies in the future
                // still counts as not complete.
                return PhantomUtil.PhantomGetTimeMS() > fEndTime;
            }

            public PhantomSprite GetTarget()
            {
                return pSprite;
            }
        }

        #endregion

        public PreciousJadeSlotGame() { }

        #region Animation Timer Functions

        protected virtual string CreditsDisplay(long lValue)
        {
            // Formats a pennies value for the count-ups. The third argument is whether the bet per
            // line is at least 100, the same flag every money display in this class passes.
            return HydraUtil.GetFormattedNumberStringFromPennies(lValue, true, m_iBetPerLine >= 100, true);
        }

        protected virtual void EndCountUp(string creditValue, PhantomSprite pSprite_Font)
        {
            // In insta spins no incrementer was ever added and no text is shown, so there is
            // nothing to snap.
            if (bInstaSpinsEnabled)
                return;
            
            // Writes the final text, then removes every incrementer aimed at this sprite so a
            // later frame cannot overwrite it with a partial value.
            pSprite_Font.SetText(creditValue);
            // Get rid of number incrementer
            for (int i = 0; i < pList_Actions.Count; i++)
            {
                // Actions of other types, or ones aimed at other sprites, stay in the list.
                PreciousJadeNumberIncrementer pIncrementer = pList_Actions[i] as PreciousJadeNumberIncrementer;
                if (pIncrementer != null && pIncrementer.GetTarget() == pSprite_Font)
                {
                    pList_Actions.RemoveAt(i);
                    // Steps back after a removal so the element that moved into slot i is not
                    // skipped.
                    i--;
                }
            }
        }
        #endregion

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // Both bundles must be present under these exact keys. The later Init methods of this
            // class read both asset maps.
            assetMapPreciousJade = new PreciousJadeAssetMap(pLoadedBundles["PreciousJade.unity3d"], stageWidth, stageHeight);
            pAssetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
            // Replaces the base payline config with this game's. InitReelSets later reads payline
            // shapes and colors from it.
            pPaylineConfigData = assetMapPreciousJade.payLineConfigData;
        }

        public override void InitMathModel()
        {
            // Builds the math model and gives it the loader from assetMapPreciousJade, so
            // InitAssetBundles must have run already. InitMathVars is called last, once the loader
            // is in place.
            base.InitMathModel();

            mathModel = new PreciousJadeMathModel();
            pjMathModel = mathModel as PreciousJadeMathModel;
            mathModel.SetMathLoader(assetMapPreciousJade.mathLoader);

            //Load the Weights for every presentaion
            (mathModel as HydraPhantomMathModel).InitMathVars();
        }

        protected override void InitCoords()
        {
            base.InitCoords();
            // The midpoint from coord entry 0; nearly every sprite in InitPhantomSprites is
            // created at it.
            _pMidPoint = assetMapPreciousJade.coordLoader.GetMidPoint(0);
        }

        //Function to init Pre-Asset Variables
        public override void InitPreAssetVariables()
        {
            // Lists and placeholder sprites are created here, so these fields already hold objects
            // before InitPhantomSprites replaces most of the sprites.
            base.InitPreAssetVariables();
            
            // Payline Count
            m_iNumberOfPaylines = 50;
            // Every payline is bet; InitReelSet passes this count to each reel set.
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            // Init Bet Per Line
            m_iBetPerLine = CONFIG_defaultBetPerLine;

            // pList_Actions must exist before RenderGameOverlay and EndCountUp loop over it.
            pList_Actions = new List<PreciousJadeAction>();
            fsForEachJwelbox = new List<long>();
            pList_PickemObjects = new List<HydraPickemObject>();
            pList_SymbolsOnOverlayLayer = new List<HydraSymbol>();
            pList_SymbolsOnOverlayLayer_SecondLayer = new List<HydraSymbol>();

            ListOfWiningSymbols = new List<HydraSymbol>();
            ListOfWiningSymbol_Aecomps = new List<AnimatingAEComposition>();
            pSprite_anticipatioinPickem = new List<PhantomSprite>();

            pSprite_ReelFrameMain = new PhantomSprite();
            pSprite_BkgMain = new PhantomSprite();
            pSprite_BkgFree = new PhantomSprite();
            pSprite_ReelFrameFree = new PhantomSprite();
            pSprite_aeCompPaylineTally = new PhantomSprite();
            pSprite_FontPaylineCreditValue = new PhantomSprite();
            pSprite_FontBigWinCreditValue = new PhantomSprite();
            pSprite_anticipatioinOnReelFourth = new PhantomSprite();
            pSprite_anticipatioinOnReelFivth = new PhantomSprite();
            pSprite_Sound = new PhantomSprite();
            pSprite_particlePicOneTransIn = new PhantomSprite();
            pSprite_PickOneShowDoors = new PhantomSprite();
            pSprite_PickOneShowDoorsRetrigger = new PhantomSprite();
            pSprite_pickOneJwelBoxForDoorOpen = new PhantomSprite();
            pSprite_PickOneAwardAnim = new PhantomSprite();
            pSprite_PickOneparticle = new PhantomSprite();
            pSprite_BonusTimer = new PhantomSprite();
            pSprite_aeFGWin = new PhantomSprite();
            pSprite_FontFGWin = new PhantomSprite();
            pSprite_particleFGWin = new PhantomSprite();
            pSprite_aeFGCredit = new PhantomSprite();
            pSprite_aeFGCreditGreenRays = new PhantomSprite();
            pSprite_aeFGCreditShine = new PhantomSprite();
            pSprite_FontFGCredit = new PhantomSprite();
            pSprite_partclePicOneOutro = new PhantomSprite();

            // Outer sizes: four royal ids (7 to 10), and five reels for the still dragons.
            // InitPhantomSprites creates the inner arrays.
            pSprite_RoyalSymbols = new PhantomSprite[4][];
            pSprite_RoyalSymbols_Free = new PhantomSprite[4][];
            pSprite_DragonStaticSymbols = new PhantomSprite[5][];
            pSprite_DragonStaticSymbols_Free = new PhantomSprite[5][];
        }

        /// <summary>
        /// Builds all twelve symbols of one reel set at the size of coord rect 8. Each symbol gets
        /// its own clone of its animation as its resting look. For royal ids 7 to 10, a texture
        /// looked up by name is attached on attachLayer. After the loop, symbol 11 is marked bonus
        /// and scatter, symbol 0 wild, and ids 2 and 3 get winning sounds, which ResortWinningLines
        /// and PlayWinningSymbolSound look for.
        /// </summary>
        private void InitSymbols(HydraSymbol[] symbols, AnimatingAEComposition[] aeSymbols, int attachLayer, string[] symbolNames)
        {
            //Standard size
            PhantomRect pRect = new PhantomRect();
            pRect = assetMapPreciousJade.coordLoader.GetRect(8);
            HydraSymbol currSymbol;
            for (int i = 0; i < 12; i++)
            {
                currSymbol = new HydraSymbol(i, null, pRect.w, pRect.h);
                // Pays come from the math model, so InitMathModel must run before this.
                currSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                currSymbol.SetAECompAsSymbolAnimation(aeSymbols[i].Clone());
                if (IsRoyalSymbol(i))
                {
                    PhantomTexture royalSymbolTexture = assetMapPreciousJade.GetPhantomTextureFromJSON(symbolNames[i]);
                    PhantomSprite pSpriteRoyalSymbol = PhantomSpriteFactory.CreateTextureSprite(royalSymbolTexture, _pMidPoint, 1.0f);
                    // Only the first composition of the symbol gets the royal texture;
                    // AddRoyalTextures later puts per-copy textures on the same layer.
                    currSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().ReplaceLayerWithPhantomSprite(attachLayer, pSpriteRoyalSymbol, false);
                }
                symbols[i] = currSymbol;
                // The attached layers of the symbol's first composition play together with it.
                symbols[i].GetAECompSymbolAnimations().At(0).GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            //Bonus
            symbols[11].SetIsBonusSymbol(true);
            // Only id 11 is both bonus and scatter; SetWinningLinesForBonus finds scatters by
            // IsBonusSymbol.
            symbols[11].SetIsScatterSymbol(true);
            symbols[11].SetRenderBehavior(true, true);

            // Pays
            symbols[0].SetWildBehavior(true, true);
            // The wild gets the same render flags as the scatter.
            symbols[0].SetRenderBehavior(true, true);

            symbols[2].SetWinningSound(assetMapPreciousJade.pSample_Tree);
            symbols[3].SetWinningSound(assetMapPreciousJade.pSample_Coins);
        }

        /// <summary>
        /// True for ids 0, 1, 2, 3, 4 and 11, and false for ids 5 to 10.
        /// </summary>
        private bool IsOverSizedSymbol(int symbolId)
        {
            //Dragon(0) , Butterfly(11), Knocker(1), Coins(3), Tree(2) and Fan(4)          
            return  symbolId == 0 || symbolId == 11 || symbolId == 1 || symbolId == 3
                || symbolId == 2 || symbolId == 4;
        }

        private PhantomRect GetClipRectForReel(int iReelID)
        {
            // Reel clip rects are coord entries 3 to 7: reel 0 reads entry 3 and reel 4 reads
            // entry 7.
            return assetMapPreciousJade.coordLoader.GetRect(3 + iReelID);
        }

        private bool IsBigWin()
        {
            // Always reports false.
            return false;
        }

        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();

            // The reel spin sample serves as the storyboard music.
            m_pSampleStoryBoardMusic = assetMapPreciousJade.pSample_Reel_Spin;
        }

        /// <summary>
        /// In free spins the spin music is not faded in. The intro is faded out in both modes.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            //Start the Spin Sample only if its not FREE SPIN
            if (!IsDoingFreeSpins)
            {
                if (m_pSampleStoryBoardMusic != null)
                    m_pSampleStoryBoardMusic.SetFade(fFadeInTime, m_pSampleStoryBoardMusic.GetVolume(), 100);
            }
            //Fade Out the other Sample
            FadeOutIntro(fFadeInTime);
        }

        protected override void FadeOutIntro(float fFadeTime)
        {
            if (bSampleIntroPlaying)
            {
                // The flag is cleared before the fade is queued, so repeated calls queue the
                // fade-out only once.
                bSampleIntroPlaying = false;
                pSprite_IntroMusicController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fFadeTime, m_pSampleIntro, true);
            }
        }

        //Delegate functions for the Reel in this Slot Game.
        public override void UpdateSpinningReelsState()
        {
            base.UpdateSpinningReelsState();

            // Once the Reels toggle Off we need to initiate the stopping of the Story Board Music
            if (AreAnyReelsSpinning() == false)
            {
                // Once no reel is spinning, the storyboard music is asked to stop with 3000 as the
                // fade time.
                StopStoryboardMusic(3000.0f);
            }
        }

        //Execute the Bonus Music
        public override void CalibrateFreeSpins()
        {
            // Makes set 1 the only active and visible set. The background and frame switch at
            // once, except in insta spins, where no sprite work is done.
            base.CalibrateFreeSpins();

            // Switch Reel Sets
            pListReelSets.At(0).SetIsActive(false);
            pListReelSets.At(0).SetIsVisible(false);
            pListReelSets.At(1).SetIsActive(true);
            pListReelSets.At(1).SetIsVisible(true);

            //Instantly change background and frame to the free spin background and frame.
            if (!bInstaSpinsEnabled)
            {
                pSprite_BkgFree.SetFadeLevel(1);
                pSprite_ReelFrameFree.SetFadeLevel(1);
                pSprite_BkgMain.SetFadeLevel(0);
                pSprite_ReelFrameMain.SetFadeLevel(0);
            }
        }

        public override void CalibrateNormalSpins()
        {
            // Mirror of CalibrateFreeSpins: set 0 becomes active and visible again, and the main
            // background and frame are shown.
            base.CalibrateNormalSpins();

            // Switch Reel Sets
            pListReelSets.At(1).SetIsActive(false);
            pListReelSets.At(1).SetIsVisible(false);
            pListReelSets.At(0).SetIsActive(true);
            pListReelSets.At(0).SetIsVisible(true);

            //Instantly change background and frame to the main background and frame.
            if (!bInstaSpinsEnabled)
            {
                pSprite_BkgFree.SetFadeLevel(0);
                pSprite_ReelFrameFree.SetFadeLevel(0);
                pSprite_BkgMain.SetFadeLevel(1);
                pSprite_ReelFrameMain.SetFadeLevel(1);
            }
        }

        //Called when Free Spins are Triggered
        public override void UpdateFreeSpinsTriggeredState()
        {
            base.UpdateFreeSpinsTriggeredState();
        }

        #region INIT-Subsystems

        public override PhantomSample GetIntroMusic()
        {
            return assetMapPreciousJade.pSample_Game_Intro;
        }

        protected override void InitCheatWindow()
        {
            // Adds five reel buttons, a clear button, a free-spin kill button and a
            // scatter-landing button. The index of each of the first six is recorded right after
            // it is added, so CheatRefreshButtons can recolor it.
            base.InitCheatWindow();

            int[][][] landingReelStopsForDraggingTest =
                HydraUtil.CreateActiveReelStops(3, 5);

            // The drag test fills entry [0][reel][0] with the same fixed per-reel stops that
            // cheatSetMysterySymbolOnReel uses.
            landingReelStopsForDraggingTest[0][0][0] = 136;
            landingReelStopsForDraggingTest[0][1][0] = 143;
            landingReelStopsForDraggingTest[0][2][0] = 121;
            landingReelStopsForDraggingTest[0][3][0] = 123;
            landingReelStopsForDraggingTest[0][4][0] = 0;

            pCheatWindow.AddCustomCheat("Reel0", CheatReel0MysterySymbol, true);
            cheatButtonIndexes[0] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Reel1", CheatReel1MysterySymbol, true);
            cheatButtonIndexes[1] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Reel2", CheatReel2MysterySymbol, true);
            cheatButtonIndexes[2] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Reel3", CheatReel3MysterySymbol, true);
            cheatButtonIndexes[3] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Reel4", CheatReel4MysterySymbol, true);
            cheatButtonIndexes[4] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Clear Mystery Cheat", CheatClear, true);
            cheatMysterySymbolIndex = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Kill FS", KillFs, true);
            pCheatWindow.AddCustomCheat("Free Spin", CheatFreeSpins, false);



            pCheatWindow.ActivateFreeSpinCheat(landingReelStopsForDraggingTest);

            // Refresh the Button colors acdcording to the cheat
            CheatRefreshButtons();
        }

        private void KillFs(ButtonEvent e)
        {
            // While reels spin, the free-spin count is set to 0; otherwise it is set to 1.
            if (AreAnyReelsSpinning())
            {
                SetNumberOfFreeSpins(0);
            }
            else
            {
                SetNumberOfFreeSpins(1);
            }
        }

        private void CheatRefreshButtons()
        {
            // A reel button is colored on while its cheat index is not -1. The clear button is
            // always colored on.
            pCheatWindow.SetCheatTextColor(cheatButtonIndexes[0], iCheatReel0MysterySymbolIndex == -1 ? false : true);
            pCheatWindow.SetCheatTextColor(cheatButtonIndexes[1], iCheatReel1MysterySymbolIndex == -1 ? false : true);
            pCheatWindow.SetCheatTextColor(cheatButtonIndexes[2], iCheatReel2MysterySymbolIndex == -1 ? false : true);
            pCheatWindow.SetCheatTextColor(cheatButtonIndexes[3], iCheatReel3MysterySymbolIndex == -1 ? false : true);
            pCheatWindow.SetCheatTextColor(cheatButtonIndexes[4], iCheatReel4MysterySymbolIndex == -1 ? false : true);
            pCheatWindow.SetCheatTextColor(cheatMysterySymbolIndex, true);
        }

        private void CheatClear(ButtonEvent e) {
            // Clears every cheat slot in the math model, resets all five reel indexes to -1 and
            // flips isMysteryCheatOff.
            pjMathModel.ClearCheat();
            isMysteryCheatOff = !isMysteryCheatOff;
            iCheatReel0MysterySymbolIndex = -1;
            iCheatReel1MysterySymbolIndex = -1;
            iCheatReel2MysterySymbolIndex = -1;
            iCheatReel3MysterySymbolIndex = -1;
            iCheatReel4MysterySymbolIndex = -1;
            CheatRefreshButtons();
        }

        private string getMysterySymbolName(int symbolId)
        {
            // Button label for a cheat index; 12 is the extra OFF step in the cycle.
            switch (symbolId)
            {
                case 0:
                    return "Dragon(Wild)";
                case 1:
                    return "Knocker";
                case 2:
                    return "tree";
                case 3:
                    return "coins";
                case 4:
                    return "fan";
                case 5:
                    return "white flower";
                case 6:
                    return "blue flower";
                case 7:
                    return "Ace";
                case 8:
                    return "King";
                case 9:
                    return "Queen";
                case 10:
                    return "Jack";
                case 11:
                    return "Butterfly(Scatter)";
                case 12:
                    return "OFF";
                default:
                    return "Invalid ID";
            }

        }

        private void CheatReel0MysterySymbol(ButtonEvent e)
        {
            // Each press steps the reel's index through 0 to 12, modulo 13. The label is set from
            // the stepped value, and then 12 is turned into -1 so the model clears the reel. For
            // example, from 11 a press shows OFF and clears the reel, and the next press gives -1
            // + 1 = 0, the wild.
            isMysteryCheatOff = false;
            iCheatReel0MysterySymbolIndex++;
            iCheatReel0MysterySymbolIndex = iCheatReel0MysterySymbolIndex % 13;
            pCheatWindow.SetCheatText(cheatButtonIndexes[0], "Reel 0 " + getMysterySymbolName(iCheatReel0MysterySymbolIndex));

            if (iCheatReel0MysterySymbolIndex == 12) {
                iCheatReel0MysterySymbolIndex = -1;
            }

            pjMathModel.cheatSetMysterySymbolOnReel(iCheatReel0MysterySymbolIndex, 0);
            CheatRefreshButtons();
        }

        private void CheatReel1MysterySymbol(ButtonEvent e)
        {
            // Same cycle as the reel 0 button, applied to reel 1.
            iCheatReel1MysterySymbolIndex++;
            iCheatReel1MysterySymbolIndex = iCheatReel1MysterySymbolIndex % 13;
            pCheatWindow.SetCheatText(cheatButtonIndexes[1], "Reel 1 " + getMysterySymbolName(iCheatReel1MysterySymbolIndex));

            if (iCheatReel1MysterySymbolIndex == 12) {
                iCheatReel1MysterySymbolIndex = -1;
            }

            pjMathModel.cheatSetMysterySymbolOnReel(iCheatReel1MysterySymbolIndex, 1);
            CheatRefreshButtons();
        }

        private void CheatReel2MysterySymbol(ButtonEvent e)
        {
            // Same cycle as the reel 0 button, applied to reel 2.
            iCheatReel2MysterySymbolIndex++;
            iCheatReel2MysterySymbolIndex = iCheatReel2MysterySymbolIndex % 13;
            pCheatWindow.SetCheatText(cheatButtonIndexes[2], "Reel 2 " + getMysterySymbolName(iCheatReel2MysterySymbolIndex));

            if (iCheatReel2MysterySymbolIndex == 12) {
                iCheatReel2MysterySymbolIndex = -1;
            }

            pjMathModel.cheatSetMysterySymbolOnReel(iCheatReel2MysterySymbolIndex, 2);
            CheatRefreshButtons();
        }

        private void CheatReel3MysterySymbol(ButtonEvent e)
        {
            // Same cycle as the reel 0 button, applied to reel 3.
            iCheatReel3MysterySymbolIndex++;
            iCheatReel3MysterySymbolIndex = iCheatReel3MysterySymbolIndex % 13;
            pCheatWindow.SetCheatText(cheatButtonIndexes[3], "Reel 3 " + getMysterySymbolName(iCheatReel3MysterySymbolIndex));

            if (iCheatReel3MysterySymbolIndex == 12) {
                iCheatReel3MysterySymbolIndex = -1;
            }

            pjMathModel.cheatSetMysterySymbolOnReel(iCheatReel3MysterySymbolIndex, 3);
            CheatRefreshButtons();
        }

        private void CheatReel4MysterySymbol(ButtonEvent e)
        {
            // Same cycle as the reel 0 button, applied to reel 4.
            iCheatReel4MysterySymbolIndex++;
            iCheatReel4MysterySymbolIndex = iCheatReel4MysterySymbolIndex % 13;
            pCheatWindow.SetCheatText(cheatButtonIndexes[4], "Reel 4 " + getMysterySymbolName(iCheatReel4MysterySymbolIndex));

            if (iCheatReel4MysterySymbolIndex == 12) {
                iCheatReel4MysterySymbolIndex = -1;
            }

            pjMathModel.cheatSetMysterySymbolOnReel(iCheatReel4MysterySymbolIndex, 4);
            CheatRefreshButtons();
        }

        private void CheatFreeSpins(ButtonEvent e)
        {
            // For each of the five reels of the active set, picks a random stop that lands the
            // scatter (id 11), moves the reel there and sets those stops as the next outcome.
            int[][] ReelStops = HydraUtil.CreateReelStops(5);
            // Both pList and the CheatAllReels call below resolve the active set, so in free spins
            // the free-spin reels are forced.
            var pList = GetReelSet(GetAppropriateReelSetId());

            ReelStops[0][0] = GetRandomReelStopForSymbol(0, 11);
            ReelStops[1][0] = GetRandomReelStopForSymbol(1, 11);
            ReelStops[2][0] = GetRandomReelStopForSymbol(2, 11);
            ReelStops[3][0] = GetRandomReelStopForSymbol(3, 11);
            ReelStops[4][0] = GetRandomReelStopForSymbol(4, 11);

            for (int i = 0; i < pList.GetNumberOfReels(); i++)
            {
                pList.GetReel(i).SetReelPosition(ReelStops[i][0]);
            }
            pListReelSets.At(GetAppropriateReelSetId()).CheatAllReels(ReelStops);
            pListReelSets.At(GetAppropriateReelSetId()).SetReelsToCheat();
        }

        private int GetRandomReelStopForSymbol(int reel, int symbolID)
        {
            // Reads the active set, so in free spins the stops come from the free-spin reels.
            int reelStop = pListReelSets.At(GetAppropriateReelSetId()).GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(symbolID);
            return reelStop;
        }

        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            //Init The Symbols and their AE Comps for Main and Free Spins
            //Access First as [SymbolIndex] then as [AECompIndex]
            //AECompIndex corresponds to the number of attachment layers() = 5.

            int i = 0;
            // Twelve symbols per set, matching ids 0 to 11.
            pSymbol_Main = new HydraSymbol[12];
            pAEComp_Main = new AnimatingAEComposition[12][];

            pSymbol_Free = new HydraSymbol[12];
            pAEComp_Free = new AnimatingAEComposition[12][];

            //****************Init The Symbol AeComps***********************//
            for (i = 0; i < 12; i++)
            {
                pAEComp_Main[i] = new AnimatingAEComposition[5];
                pAEComp_Free[i] = new AnimatingAEComposition[5];

                for (int j = 0; j < pAEComp_Main[i].Length; j++)
                {
                    // Each copy gets its own particle sprite clone on its symbol's particle layer,
                    // so no two copies hold the same particle sprite.
                    PhantomSprite pParSpriteMain = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_SymbolsMain[i].Clone(), _pMidPoint, 1.0f, true, true);
                    pAEComp_Main[i][j] = assetMapPreciousJade.ae_SymbolsMain[i].Clone();
                    pAEComp_Main[i][j].ReplaceLayerWithPhantomSprite(assetMapPreciousJade.particle_AttachLayerMain[i], pParSpriteMain, false);

                    PhantomSprite pPartSpriteFree = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_SymbolsFree[i].Clone(), _pMidPoint, 1.0f, true, true);
                    pAEComp_Free[i][j] = assetMapPreciousJade.ae_SymbolsFree[i].Clone();
                    pAEComp_Free[i][j].ReplaceLayerWithPhantomSprite(assetMapPreciousJade.particle_AttachLayerFree[i], pPartSpriteFree, false);
                }
            }

            // InitSymbols gives each symbol a further clone as its resting animation. The five
            // copies built above are swapped in only while a line is shown.
            InitSymbols(pSymbol_Main, assetMapPreciousJade.ae_SymbolsMain, assetMapPreciousJade.attachLayerRoyalSymbolsMain, assetMapPreciousJade.symbolNames_main);
            InitSymbols(pSymbol_Free, assetMapPreciousJade.ae_SymbolsFree, assetMapPreciousJade.attachLayerRoyalSymbolsFree, assetMapPreciousJade.symbolNames_free);
        }

        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines,
            PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // Builds one five-reel set and appends it to pListReelSets, so the call order fixes
            // its position. InitReelSets adds set 0 and then set 1, and code elsewhere reaches
            // them by At(0) and At(1).
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            HydraReelSet pReelSet = new HydraReelSet(true);
            // Reel landings are passed to HandleReelLandedEvent, which chains the reel stops and
            // starts the anticipation effects.
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachPaylineRenderer(new HydraPaylineRenderer((PhantomTexture)null, (PhantomTexture)null));
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.SetReelSetID(reelSetID);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            // Every set uses the same math model instance that InitMathModel built.
            pReelSet.SetMathModel(mathModel as PreciousJadeMathModel);

            //Idea is to act on only one part of the game system.
            pReelSet.SetDoBroadcastLineInfo(true);
            pReelSet.SetUseConstantPaylineCycleRate(false);
            pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            // Lets ResortWinningLines reorder the winning lines before they are shown.
            pReelSet.AttachResortWinningLinesDelegate(ResortWinningLines);

            for (int i = 0; i < 5; i++)
            {
                // 4 Symbols are visible
                HydraSlotReel slotReel = new HydraSlotReel(i, symbols, reelProbs[i],
                    4, GetClipRectForReel(i), true);

                //Clippping starts at start-of-Reel. Width is 1.
                slotReel.SetSecondaryClipRect(new PhantomRect(
                        0,
                        GetClipRectForReel(i).y,
                        1.0f,
                        GetClipRectForReel(i).h
                    )
                );


                // The stop sample index is reel + 1, so pSample_reelStop needs entries 1 to 5.
                slotReel.SetReelStopSound(assetMapPreciousJade.pSample_reelStop[i + 1]);
                pReelSet.Add(slotReel);
            }

            //Init the Reels
            pReelSet.Init();

            //Init the Base and Bonus Reel
            pReelSet.SetIsActive(true);
            // Both sets start active and visible, and set 1 is then turned off, so only set 0 is
            // live after init.
            pReelSet.SetIsVisible(true);

            //Init the Reel only for Bonus Set
            if (reelSetID == 1)
            {
                pReelSet.SetIsActive(false);
                pReelSet.SetIsVisible(false);
            }

            pListReelSets.Add(pReelSet);
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();

            // Set 0 uses the main symbols and reel weights 0, and set 1 uses the free-spin symbols
            // and weights 1. Both share the payline shapes and colors.
            InitReelSet(0,
                m_iBetPerLine, pSymbol_Main,
                pPaylineConfigData.GetPaylineShapes(),
                pPaylineConfigData.GetPaylineColors(),
                (mathModel as PreciousJadeMathModel).GetReelProbsForSet(0)
            );//Main Reel Set

            InitReelSet(1,
                m_iBetPerLine, pSymbol_Free,
                pPaylineConfigData.GetPaylineShapes(),
                pPaylineConfigData.GetPaylineColors(),
                (mathModel as PreciousJadeMathModel).GetReelProbsForSet(1)
            );//Bonus Reel Set
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            #region ReelFrame&BackGround

            // The main background and frame start at full fade and the free-spin pair at 0. The
            // Calibrate methods and pick step 0 swap these levels.
            pSprite_ReelFrameMain = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_ReelFrameMain, _pMidPoint, 1.0f);
            pSprite_BkgMain = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_ReelBkgMain, _pMidPoint, 1.0f);

            pSprite_ReelFrameFree = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_ReelFrameFree, _pMidPoint, 0.0f);
            pSprite_BkgFree = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_ReelBkgFree, _pMidPoint, 0.0f);
            #endregion

            #region Animation Sequence for Payline Tally
            pSprite_aeCompPaylineTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PaylineFont, _pMidPoint, 1.0f);
            // The payline value text sits inside the tally animation's attach layer.
            // HandleShowWinningLine rewrites the text and moves the tally onto the line's first
            // symbol.
            pSprite_FontPaylineCreditValue.CreateFromText("123", assetMapPreciousJade.pPaylineFont);
            pSprite_FontPaylineCreditValue.SetFadeLevel(1.0f);
            pSprite_FontPaylineCreditValue.SetMidPosition(_pMidPoint);

            pSprite_aeCompPaylineTally.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerPaylineTallyFont, pSprite_FontPaylineCreditValue, false);
            #endregion

            //Anticapicaition on Reel 4th and 5th
            pSprite_anticipatioinOnReelFourth = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_Anticipation, GetClipRectForReel(3).Center(), 1.0f, true, true);
            // Emitters over reels 3 and 4, centred on their clip rects. They are started when
            // reels 0 to 2 or 0 to 3 land all wild.
            pSprite_anticipatioinOnReelFivth = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_Anticipation.Clone(), GetClipRectForReel(4).Center(), 1.0f, true, true);

            // anticipation on pickem for free spin
            for (int i = 0; i < 3; i++)
            {
                // Emitter i sits over reel i + 2, so the index iReelID - 1 used in
                // PlayNextScatterAnticipation lights the reel after the one that landed.
                pSprite_anticipatioinPickem.Add(PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_Anticipation.Clone(), GetClipRectForReel(i + 2).Center(), 1.0f, true, true));
            }

            pSprite_particlePicOneTransIn = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_PicOneIntroButterfly, _pMidPoint, 1.0f, true, true);
            pSprite_partclePicOneOutro = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_PickOneOutroAnim, _pMidPoint, 1.0f, true, true);

            // PICK::EM DOORS AND OTHER RELATED ANIMATIONS
            pSprite_pickOneJwelBoxForDoorOpen = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneJwelBoxDoorOpen.Clone(), _pMidPoint, 0.0f);

            // Four box compositions, each cloned again as it is placed into one of the door
            // animation's four box layers.
            PhantomSprite pFsJwelBox01 = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), _pMidPoint, 0.0f);
            PhantomSprite pFsJwelBox02 = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), _pMidPoint, 0.0f);
            PhantomSprite pFsJwelBox03 = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), _pMidPoint, 0.0f);
            PhantomSprite pFsJwelBox04 = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), _pMidPoint, 0.0f);

            pSprite_PickOneShowDoors = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneDoorAnimation, _pMidPoint, 0.0f);

            // GetPickemButtonAeLayerForButtonID maps the button ids onto these four layers, not in
            // layer-number order.
            pSprite_PickOneShowDoors.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerPicOneJweleBox01, pFsJwelBox01.Clone(), false);
            pSprite_PickOneShowDoors.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerPicOneJweleBox02, pFsJwelBox02.Clone(), false);
            pSprite_PickOneShowDoors.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerPicOneJweleBox03, pFsJwelBox03.Clone(), false);
            pSprite_PickOneShowDoors.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerPicOneJweleBox04, pFsJwelBox04.Clone(), false);
            // The box layers are started separately from the door, through their replacement
            // sprites.
            pSprite_PickOneShowDoors.GetAEComp().SetAttachedLayersToAnimateSimultaneously(false);

            // The retrigger doors use a separate clone of the door animation, so the first pick
            // and the retrigger keep their own flip and fade state.
            pSprite_PickOneShowDoorsRetrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneDoorAnimation.Clone(), _pMidPoint, 0.0f);
            pSprite_PickOneShowDoorsRetrigger.GetAEComp().SetAttachedLayersToAnimateSimultaneously(false);

            //Award Animation
            pSprite_PickOneAwardAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneAwardAnim, _pMidPoint, 1.0f);

            pSprite_PickOneparticle = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_PicOneParticle, _pMidPoint, 1.0f, true, true);

            // The pick particle plays together with the award animation.
            pSprite_PickOneAwardAnim.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerPicOneParticles, pSprite_PickOneparticle, false);
            pSprite_PickOneAwardAnim.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            //Free Spin Win
            pSprite_aeFGWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_FGWin, _pMidPoint, 0f);
            pSprite_FontFGWin.CreateFromText("0", assetMapPreciousJade.pCommonFont);
            pSprite_aeFGWin.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerFGwinFont, pSprite_FontFGWin, false);
            // One particle sprite is attached to both the free-game win and the free-game credit
            // animations. Killing its particles during the pick therefore affects both.
            pSprite_particleFGWin = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_FGWinParticle, _pMidPoint, 1f, true, true);
            pSprite_aeFGWin.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerFGwinParticle, pSprite_particleFGWin, false);
            pSprite_aeFGWin.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            pSprite_aeFGCredit = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_FGCredit, _pMidPoint, 0f);
            // Starts at "0"; InitFsTransOutTally sets it to "0" again before the count-up parses
            // it.
            pSprite_FontFGCredit.CreateFromText("0", assetMapPreciousJade.pCreditsFont);
            pSprite_aeFGCredit.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerFGCreditFont, pSprite_FontFGCredit, false);
            pSprite_aeFGCredit.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerFGCreditParticle, pSprite_particleFGWin, false);
            pSprite_aeFGCredit.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            pSprite_aeFGCreditGreenRays = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_FGCreditGreenRays, _pMidPoint, 0f);
            pSprite_aeFGCreditShine = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_FGCreditShine, _pMidPoint, 0f);

            // For royal slot i the texture name sits at index i + 7, so slot 0 holds id 7 and slot
            // 3 holds id 10. Five copies cover a line with that royal on every reel.
            for (int i = 0; i < pSprite_RoyalSymbols.Length; i++)
            {
                pSprite_RoyalSymbols[i] = new PhantomSprite[5];
                pSprite_RoyalSymbols_Free[i] = new PhantomSprite[5];
                int symbolNameArrayIndex = i + 7;
                for (int j = 0; j < pSprite_RoyalSymbols[i].Length; j++)
                {
                    PhantomTexture royalSymbolTexture = assetMapPreciousJade.GetPhantomTextureFromJSON(assetMapPreciousJade.symbolNames_main[symbolNameArrayIndex]);
                    PhantomTexture royalSymbolTexture2 = assetMapPreciousJade.GetPhantomTextureFromJSON(assetMapPreciousJade.symbolNames_free[symbolNameArrayIndex]);
                    pSprite_RoyalSymbols[i][j] = PhantomSpriteFactory.CreateTextureSprite(royalSymbolTexture, _pMidPoint, 1.0f);
                    pSprite_RoyalSymbols_Free[i][j] = PhantomSpriteFactory.CreateTextureSprite(royalSymbolTexture2, _pMidPoint, 1.0f);
                }
            }

            for (int i = 0; i < 5; i++)
            {
                pSprite_DragonStaticSymbols[i] = new PhantomSprite[5];
                pSprite_DragonStaticSymbols_Free[i] = new PhantomSprite[5];

                for (int j = 0; j <= 4; j++)
                {
                    // Every still dragon uses the wild's texture (name index 0) and starts fully
                    // faded out.
                    pSprite_DragonStaticSymbols[i][j] = PhantomSpriteFactory.CreateTextureSprite(
                        assetMapPreciousJade.GetPhantomTextureFromJSON(assetMapPreciousJade.symbolNames_main[0]), _pMidPoint, 1.0f);
                    pSprite_DragonStaticSymbols[i][j].SetFadeLevel(0f);

                    pSprite_DragonStaticSymbols_Free[i][j] = PhantomSpriteFactory.CreateTextureSprite(
                        assetMapPreciousJade.GetPhantomTextureFromJSON(assetMapPreciousJade.symbolNames_free[0]), _pMidPoint, 1.0f);
                    pSprite_DragonStaticSymbols_Free[i][j].SetFadeLevel(0f);
                }
            }
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // ShowAsCash and the asset map are passed to the celebration manager, which plays the
            // win count-ups.
            pSlotCelebrationManager = new PreciousJadeCelebrations(ShowAsCash, assetMapPreciousJade);

            // Parallel arrays of length 12: the i-th threshold pairs with the i-th count-up
            // duration.
            float[] counupDurations = new float[] {100.0f, 300.0f, 500.0f, 1000f, 1500f, 3040.0f, 3040.0f, 3040.0f, 24107.0f,  24107.0f, 24107.0f, 24107.0f};
            int[] counupThresholds = new int[] { 1, 2, 3, 5, 8, 12, 15, 20, 30, 50, 100, 10000000 };

            pSlotCelebrationManager.InitBaseSamples(assetMapPreciousJade.pSample_BaseGame_BangUps, assetMapPreciousJade.pSample_BaseGame_Stingers);
            // The loop sample given here is also started by StartFreeSpinMusic in pick step 1.
            pSlotCelebrationManager.InitFreeSpinSamples(assetMapPreciousJade.pSample_picOneMusicLoop,
                assetMapPreciousJade.pSample_FreeSpinsBangUps, assetMapPreciousJade.pSample_FreeSpinsStinger);

            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(counupThresholds, counupDurations);
            pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(20.0f);

            PhantomParticleSystem windowDecor = pAssetMap_Velranex.pParticle_GlowCoins;
            // The coin glow particle is set to loop and registered at level 1, and the threshold
            // of level 1 is set to 20.
            windowDecor.SetLoopFlag(true);
            pSlotCelebrationManager.AddMainParticleSystem(windowDecor, 1);
            pSlotCelebrationManager.SetThreshold(1, 20f);
        }

        #endregion

        #region Collectables and Paychart

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("PreciousJade");
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Both sets use a pick threshold of 20; only the last argument differs, -1 for set 0
            // and 1 for set 1.
            int pickThreshold = 20;
            collectableInfo.SetReelSetInfo(0, pickThreshold, -1);
            collectableInfo.SetReelSetInfo(1, pickThreshold, 1);
        }

        public override void InitPaycharts()
        {
            // The base method is not called here. The paychart is built fresh and draws in coord
            // rect 1.
            m_pPaychartObject = GetNewHydraPaychart(); // Gets the paychart implementation
            m_pPaychartObject.SetPayglassDrawRect(assetMapPreciousJade.coordLoader.GetRect(1)); // Sets the Paylass Rect.
        }

        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);
            // Each paychart handler plays the click sample after its base handler runs.
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_Click.Play();
        }

        #endregion

        #region RenderFunctions

        #region ReelFrameScreen
        public override void RenderReelPlateLayer()
        {
            // The backgrounds draw before the frames, main before free; whichever pair is hidden
            // sits at fade 0.
            base.RenderReelPlateLayer();
            //Reel Frame and BkgSprite
            pSprite_BkgMain.Draw();
            pSprite_ReelFrameMain.Draw();
            pSprite_BkgFree.Draw();
            pSprite_ReelFrameFree.Draw();
        }

        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();

            //Update the Animations
            pSprite_ReelFrameMain.Update();
            pSprite_BkgMain.Update();
            pSprite_ReelFrameFree.Update();
            pSprite_BkgFree.Update();
        }
        #endregion

        #region Overylay Screen

        public override void RenderGameOverlay()
        {
            // Timed actions advance in this render call, not in an update call, so the count-ups
            // move with rendering.
            base.RenderGameOverlay();

            for (int i = 0; i < pList_Actions.Count; i++)
            {
                pList_Actions[i].Update();

                // After a removal, i steps back so the next action is not skipped.
                if (pList_Actions[i].IsComplete())
                {
                    pList_Actions.RemoveAt(i);
                    i--;
                }
            }

            pSprite_PickOneShowDoors.Draw();
            pSprite_PickOneShowDoorsRetrigger.Draw();
            pSprite_PickOneAwardAnim.Draw();
            pSprite_aeCompPaylineTally.Draw();
            pSprite_aeFGWin.Draw();
            pSprite_particlePicOneTransIn.Draw();
            pSprite_partclePicOneOutro.Draw();
            pSprite_aeFGCreditGreenRays.Draw();
            pSprite_aeFGCredit.Draw();
            pSprite_aeFGCreditShine.Draw();
        }

        public override void UpdateGameOverlayLayer()
        {
            // Only the still dragons of the current mode, rows 1 to 4, are updated.
            base.UpdateGameOverlayLayer();

            int i = 0, j = 0;
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j <= 4; j++)
                {
                    if (IsDoingFreeSpins)
                    {
                        pSprite_DragonStaticSymbols_Free[i][j].Update();
                    }
                    else
                    {
                        pSprite_DragonStaticSymbols[i][j].Update();
                    }
                }
            }

            pSprite_PickOneShowDoors.Update();
            pSprite_PickOneShowDoorsRetrigger.Update();
            pSprite_PickOneAwardAnim.Update();
            pSprite_aeFGWin.Update();
            pSprite_particlePicOneTransIn.Update();
            pSprite_partclePicOneOutro.Update();
            pSprite_aeCompPaylineTally.Update();
            pSprite_aeFGCreditGreenRays.Update();
            pSprite_aeFGCredit.Update();
            pSprite_aeFGCreditShine.Update();
        }
        #endregion

        #region Background(non interactive) Screen

        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();

            // pSprite_Sound is only ever used to queue sounds, and updating it plays what is due.
            if (pSprite_Sound != null)
                pSprite_Sound.Update();

            // The bonus steps check this timer's ActionsComplete, so it is updated every frame.
            pSprite_BonusTimer.Update();

            // The pick buttons exist only while a pick is set up; InitPickemBonus and
            // InitRetriggerBonus refill this list.
            foreach (HydraPickemObject pickemObject in pList_PickemObjects)
                pickemObject.Update();
        }

        protected override void ResetSpinBasedVariables()
        {
            // Per-spin reset: hides the tally, empties box values and scatter counts, restores
            // swapped symbol animations and hides the still dragons. Sprite queues are left alone
            // during insta spins.
            base.ResetSpinBasedVariables();
            if (!bInstaSpinsEnabled)
            {
                pSprite_Sound.ClearActionsQueue();
                pSprite_aeCompPaylineTally.SetFadeLevel(0f);
                pSprite_FontBigWinCreditValue.SetFadeLevel(0f);
            }
            _iPickOneSubstate = 0;
            bIsPicOneButtonClicked = false;
            // InitPickemBonus and InitRetriggerBonus append four values and index them by button
            // id, so the list must start empty each spin.
            fsForEachJwelbox.Clear();
            _iFreeSpinAwardedCountUp = 0;
            _iNumberOfScatterLanded = 0;
            _iNumberOfScatterSymbol = 0;
            // Also empties both overlay lists, so the Clear calls below find them already empty.
            ResetSymbolAeComps();
            ResetDragonStaticSymbols();
            pList_SymbolsOnOverlayLayer.Clear();
            pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
        }

        private void ResetDragonStaticSymbols()
        {
            // Rows 1 to 4 of both sets are hidden, and the once-per-spin flag is cleared so the
            // next line shown places them again.
            int i = 0, j = 0;
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j <= 4; j++)
                {
                    pSprite_DragonStaticSymbols[i][j].SetFadeLevel(0f);
                    pSprite_DragonStaticSymbols_Free[i][j].SetFadeLevel(0f);
                }
            }
            isDragonWildSymbolLanded = false;
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
        }

        //Render This Symbol Layer
        public override void RenderSymbolOverlayLayer()
        {
            // The still dragons draw first, then the winning symbols, then the second-layer
            // symbols, and the anticipation emitters last.
            base.RenderSymbolOverlayLayer();
            HydraSymbol pSymbol;
            int i = 0, j = 0;
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j <= 4; j++)
                {
                    if (IsDoingFreeSpins)
                    {
                        pSprite_DragonStaticSymbols_Free[i][j].Draw();
                    }
                    else
                    {
                        pSprite_DragonStaticSymbols[i][j].Draw();
                    }
                }
            }

            int iSymbolsOnOverlayLayerCount = 0;
            for (iSymbolsOnOverlayLayerCount = 0; iSymbolsOnOverlayLayerCount < pList_SymbolsOnOverlayLayer.Count; iSymbolsOnOverlayLayerCount++)
            {
                pSymbol = pList_SymbolsOnOverlayLayer[iSymbolsOnOverlayLayerCount];
                pSymbol.Draw(pSymbol.GetRenderTransform());
            }

            for (iSymbolsOnOverlayLayerCount = 0; iSymbolsOnOverlayLayerCount < pList_SymbolsOnOverlayLayer_SecondLayer.Count; iSymbolsOnOverlayLayerCount++)
            {
                pSymbol = pList_SymbolsOnOverlayLayer_SecondLayer[iSymbolsOnOverlayLayerCount];
                pSymbol.Draw(pSymbol.GetRenderTransform());
            }

            pSprite_anticipatioinOnReelFourth.Draw();
            pSprite_anticipatioinOnReelFivth.Draw();
            foreach (PhantomSprite pSprite_anticipation in pSprite_anticipatioinPickem)
            {
                pSprite_anticipation.Draw();
            }
        }

        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            pSprite_anticipatioinOnReelFourth.Update();
            pSprite_anticipatioinOnReelFivth.Update();
            foreach (PhantomSprite pSprite_anticipation in pSprite_anticipatioinPickem)
            {
                pSprite_anticipation.Update();
            }
        }

        #endregion

        #endregion

        #region InteractiveBonus(Pick-One)

        //Creates Overriden Bonus Round.
        private void AddPickemTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus id 0, the pick trans-in. All the bonus entries built in this class use zero
            // show and transition times.
            BonusInformation pickEmTransInBonus = new BonusInformation();
            pickEmTransInBonus.bNeedsToShowPaylineInfo = true;
            pickEmTransInBonus.bNeedToShowTriggeredText = true;
            pickEmTransInBonus.eTaskType = BonusRoundTasks.BONUS;
            pickEmTransInBonus.fTimeToShowTriggered = 0;
            pickEmTransInBonus.fTimeToTransitionOutOf = 0;
            pickEmTransInBonus.iUniqueID = 0;

            theQueue.Add(pickEmTransInBonus);
        }

        private void AddPickembonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus id 1, the box pick.
            BonusInformation pickEmBonus = new BonusInformation();
            pickEmBonus.bNeedsToShowPaylineInfo = true;
            pickEmBonus.bNeedToShowTriggeredText = true;
            pickEmBonus.eTaskType = BonusRoundTasks.BONUS;
            pickEmBonus.fTimeToShowTriggered = 0;
            pickEmBonus.fTimeToTransitionOutOf = 0;
            pickEmBonus.iUniqueID = 1;

            theQueue.Add(pickEmBonus);
        }

        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Queued after the pick as id 3, of type FREE_SPINS. iFreeSpinCount copies
            // _lFreeSpinsAwarded at queue time, before the pick has run. TriggerFreeSpins later
            // reads _lFreeSpinsAwarded directly.
            BonusInformation freeSpinsBonus = new BonusInformation();
            freeSpinsBonus.bNeedsToShowPaylineInfo = true;
            freeSpinsBonus.bNeedToShowTriggeredText = true;
            freeSpinsBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            freeSpinsBonus.fTimeToShowTriggered = 0;
            freeSpinsBonus.fTimeToTransitionOutOf = 0;
            freeSpinsBonus.iFreeSpinCount = (int)_lFreeSpinsAwarded;
            freeSpinsBonus.iUniqueID = 3;
            freeSpinsBonus.m_bUsePayoutTaskQueue = true;
            // The scatter positions on set 0 are highlighted as this bonus's line.
            SetWinningLinesForBonus(freeSpinsBonus, 0);
            freeSpinsBonus.line.winningLineType = WinningLineTypes.BONUS;

            //Add Trans in and Free Games to each bonus's Task Queue
            AddFreeSpinTransInBonusToQueue(freeSpinsBonus.m_TaskQueue);
            AddBonusToQueue(freeSpinsBonus, theQueue);
        }

        private void AddFreeSpinsTransOutTally(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus id 6, the end-of-free-spins tally. It carries no payline info, so
            // SetWinningLinesForBonus is not used.
            BonusInformation pickBonusInfo = new BonusInformation();
            pickBonusInfo.bNeedsToShowPaylineInfo = false;
            pickBonusInfo.bNeedToShowTriggeredText = true;
            pickBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pickBonusInfo.fTimeToShowTriggered = 0;
            pickBonusInfo.fTimeToTransitionOutOf = 0;
            pickBonusInfo.iUniqueID = 6;

            AddBonusToQueue(pickBonusInfo, theQueue);
        }

        private void AddFreeSpinTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus id 2, the free-spin trans-in; InitBonus does nothing for it and
            // UpdateFsTransIn drives it.
            BonusInformation pickBonusInfo = new BonusInformation();
            pickBonusInfo.bNeedsToShowPaylineInfo = false;
            pickBonusInfo.bNeedToShowTriggeredText = true;
            pickBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pickBonusInfo.fTimeToShowTriggered = 0;
            pickBonusInfo.fTimeToTransitionOutOf = 0;
            pickBonusInfo.iUniqueID = 2;

            AddBonusToQueue(pickBonusInfo, theQueue);
        }

        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetID)
        {
            // Builds a SPECIFIC_SYMBOLS line from the first bonus symbol on each reel of the given
            // set: set 0 for the first trigger, set 1 for the retrigger. The line is always stored
            // on pBonusInfo.line, and it is added to the reel set only when the bonus shows
            // payline info.
            PhantomArrayList<HydraSymbol> pSymbolsOnWinningLines = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pHydraSymbol = null;
            HydraReelSet pHydraReelSet = pListReelSets.At(iSetID);

            int iReelCount, iVisibleRowsCount;
            WinningLineInfo pWinningLine = new WinningLineInfo();
            pWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (iReelCount = 0; iReelCount < pHydraReelSet.GetNumberOfReels(); iReelCount++)
            {
                // Rows run from 1 to the visible count inclusive, which is 1 to 4 in this game.
                for (iVisibleRowsCount = 1; iVisibleRowsCount < pHydraReelSet.GetNumberOfVisibleRowsForReel(iReelCount) + 1; iVisibleRowsCount++)
                {
                    pHydraSymbol = pHydraReelSet.GetHydraSymbolImage(iReelCount, iVisibleRowsCount);
                    if (pHydraSymbol.IsBonusSymbol())
                    {
                        //Adds the Winning Symbol
                        pWinningLine.AddSymbolOfInterest(iReelCount, iVisibleRowsCount);
                        pWinningLine.SetWinningHydraSymbol(pHydraSymbol);
                        pSymbolsOnWinningLines.Add(pHydraSymbol);
                        // Only one bonus symbol per reel counts, so a line holds at most five
                        // symbols.
                        break; //Break off for more than 1 Bonus Symbols per Reel .
                    }
                }
            }

            // The count is the number of reels with a bonus symbol, e.g. scatters on reels 0, 2
            // and 3 give 3.
            pWinningLine.winningSymbolCount = pSymbolsOnWinningLines.Size();
            pWinningLine.SetSymbolsInPayline(pSymbolsOnWinningLines);
            pWinningLine.payboxColor = new PhantomColor(0.99215686f, 0.54901961f, 0, 1);

            if (pBonusInfo.bNeedsToShowPaylineInfo)
                pHydraReelSet.AddWinningLine(pWinningLine);

            pBonusInfo.line = pWinningLine;
        }

        //Override to Add Actions to Bonus
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Checks both sets but acts only on the active one, and only when it shows three or
            // more scatters. In free spins this queues one retrigger (id 4). In the base game it
            // queues the trans-in, the pick and the free spins, in that order.
            base.AddPrePayBonusRoundsToQueue(theQueue);

            HydraReelSet pHydraReelSet;
            int iReelCount;

            for (int i = 0; i < 2; i++)
            {
                pHydraReelSet = pListReelSets.At(i);
                iReelCount = pHydraReelSet.GetTotalNumberOfSymbolsOnReels(11, true);

                if (pHydraReelSet.GetIsActive() && iReelCount >= 3)
                {
                    // The stored count selects the prize table: 3 scatters give table 0.
                    _iNumberOfBonusLanded = (int)iReelCount;

                    if (IsDoingFreeSpins)
                    {
                        AddRetriggerBonusToQueue(theQueue);
                    }
                    else
                    {
                        AddPickemTransInBonusToQueue(theQueue);
                        AddPickembonusToQueue(theQueue);
                        AddFreeSpinsBonusToQueue(theQueue);
                    }
                }
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Runs after the pay. When free spins have run out and the active set shows fewer than
            // three scatters, the tally (id 6) is queued. With three or more, the pre-pay step has
            // already queued a retrigger.
            base.AddPostPayBonusRoundsToQueue(theQueue);

            HydraReelSet pHydraReelSet;

            for (int i = 0; i < 2; i++)
            {
                pHydraReelSet = pListReelSets.At(i);

                //If reel set is active and their are 0 FS.
                if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && pHydraReelSet.GetIsActive() && pHydraReelSet.GetTotalNumberOfSymbolsOnReels(11, true) < 3)
                {
                    AddFreeSpinsTransOutTally(theQueue);
                }
            }
        }

        public override void InitBonus()
        {
            base.InitBonus();

            // Bonus ids handled here: 0 trans-in, 1 pick, 2 free-spin trans-in, 4 retrigger, 6
            // tally. Any other id gets only the base call.
            switch (GetCurrentBonusID())
            {
                case 0:
                    InitPickemTransInBonus();
                    break;

                case 1:
                    InitPickemBonus();
                    break;

                case 2:
                    // Free Spins for this implementation does not use this bonuses init
                    break;

                case 4:
                    InitRetriggerBonus();
                    break;

                case 6:
                    InitFsTransOutTally();
                    break;
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            // Each Update method advances its own step. UpdateGameLayers runs after every bonus
            // update, whatever the id.
            switch (GetCurrentBonusID())
            {
                case 0:
                    UpdatePickemTransInBonus();
                    break;

                case 1:
                    UpdatePickemBonus();
                    break;

                case 2:
                    UpdateFsTransIn();
                    break;

                case 4:
                    UpdateRetriggerBonus();
                    break;

                case 6:
                    UpdateFsTransOutTally();
                    break;
            }
            UpdateGameLayers();
        }

        public override void InitFreeSpinsTriggered()
        {
            base.InitFreeSpinsTriggered();
            // _iFsSubstate drives UpdateFsTransIn, whose InitBonus case does nothing, so it is
            // reset here.
            _iFsSubstate = 0;
        }

        public override void TriggerFreeSpins()
        {
            base.TriggerFreeSpins();

            // The picked box value becomes the free-spin count.
            SetNumberOfFreeSpins((int)_lFreeSpinsAwarded);
        }

        public override void AwardRemainingCredits()
        {
            base.AwardRemainingCredits();
        }

        #region Free Spin Transout Tally
        private void FlipDoorAndJwelBoxAnim(PhantomSprite spriteForDoorAnim)
        {
            // Reverses the door animation (skipped in insta spins) and all four box layers, so the
            // next start plays them the other way. A flip is a toggle, which is why
            // InitPickemBonus checks IsAnimationPlaybackFlipped before flipping.
            if (!bInstaSpinsEnabled)
                spriteForDoorAnim.FlipAnimationPlayback();

            for (int i = 0; i < 4; i++)
            {
                GetPickemButtonAeLayerForButtonID(spriteForDoorAnim, i).GetReplacementSprite().FlipAnimationPlayback();
            }
        }

        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus id 4, queued during free spins. The scatters on set 1 are highlighted.
            BonusInformation retriggerBonus = new BonusInformation();
            retriggerBonus.bNeedsToShowPaylineInfo = true;
            retriggerBonus.bNeedToShowTriggeredText = true;
            retriggerBonus.eTaskType = BonusRoundTasks.BONUS;
            retriggerBonus.fTimeToShowTriggered = 0;
            retriggerBonus.fTimeToTransitionOutOf = 0;
            retriggerBonus.iUniqueID = 4;
            retriggerBonus.m_bUsePayoutTaskQueue = true;
            SetWinningLinesForBonus(retriggerBonus, 1);
            AddBonusToQueue(retriggerBonus, theQueue);
        }

        private void InitFsTransOutTally()
        {
            // With winnings, the credit animations and congratulation sounds start and the tally
            // goes to step 2. With none, it skips to step 3. Outside insta spins, a count-up from
            // 0 to the free-spin total over 20000 is added in both cases, and payline cycling
            // ends.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fCountupDuration = 20000;

            if (m_i64FreeSpinWinAmount > 0)
            {
                if (!bInstaSpinsEnabled)
                {
                    pSprite_aeFGWin.SetFadeLevel(0);
                    pSprite_aeFGWin.StopAnimation();

                    pSprite_aeFGCreditGreenRays.StartAnimation();
                    pSprite_aeFGCredit.StartAnimation();
                    pSprite_aeFGCreditShine.StartAnimation();
                    pSprite_aeFGCreditGreenRays.SetFadeLevel(1);
                    pSprite_aeFGCredit.SetFadeLevel(1);
                    pSprite_aeFGCreditShine.SetFadeLevel(1);

                    pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_FreeSpinsCongrats);
                    pSprite_FontFGCredit.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_FreeSpinsRollupLoop, true);

                }
                _iFsTallySubstate = 2;
            }
            else
            {
                _iFsTallySubstate = 3;
            }

            _lFsCreditWon = m_i64FreeSpinWinAmount;

            if (!bInstaSpinsEnabled)
            {
                // The incrementer parses this text as its start value, so it must be reset before
                // the incrementer is constructed.
                pSprite_FontFGCredit.SetText("0");
                pList_Actions.Add(new PreciousJadeNumberIncrementer(
                            pSprite_FontFGCredit,
                            null,
                            null,
                            _lFsCreditWon,
                            fTime,
                            fCountupDuration,
                            CreditsDisplay
                        ));
            }

            EndPaylineCycling();
        }

        private void UpdateFsTransOutTally()
        {
            // Step 2 ends the count-up early in insta spins, or on a mouse press while it is still
            // running, and snaps the text. Otherwise it waits for the count-up to finish. Both
            // paths swap the roll-up loop for the snap sound and wait 1500 before step 3.
            if (pSprite_BonusTimer.ActionsComplete())
            {
                switch (_iFsTallySubstate)
                {
                    case 2:
                        // pList_Actions[0] is taken to be the tally count-up, the only action this
                        // class adds.
                        if (bInstaSpinsEnabled || (pList_Actions.Count > 0 && !pList_Actions[0].IsComplete() && PhantomUtil.IsMouseButtonDown()))
                        {
                            string sString = HydraUtil.GetFormattedNumberStringFromPennies(_lFsCreditWon, true, m_iBetPerLine >= 100, true);
                            EndCountUp(sString, pSprite_FontFGCredit);
                            if (!bInstaSpinsEnabled)
                            {
                                pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1500);
                                pSprite_FontFGCredit.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_FreeSpinsRollupLoop);
                                pSprite_FontFGCredit.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_FreeSpinsrollupSnap);
                            }
                            // The free-spin music is stopped here and again in step 3.
                            pSlotCelebrationManager.StopFreeSpinMusic(0f);
                            _iFsTallySubstate = 3;
                        }
                        else if (pList_Actions.Count == 0 || pList_Actions[0].IsComplete())
                        {
                            if (!bInstaSpinsEnabled)
                            {
                                pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1500);
                                pSprite_FontFGCredit.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_FreeSpinsRollupLoop);
                                pSprite_FontFGCredit.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_FreeSpinsrollupSnap);
                            }
                            _iFsTallySubstate = 3;
                        }
                        break;

                    case 3:
                        // Step 3 stops the music, hides the credit animations, starts the
                        // butterfly particle and waits 50. Step 4 then ends the bonus.
                        if (!bInstaSpinsEnabled)
                        {
                            pSlotCelebrationManager.StopFreeSpinMusic(0f);
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 50);
                        }
                        _iFsTallySubstate = 4;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_aeFGCreditGreenRays.StopAnimation();
                            pSprite_aeFGCreditShine.StopAnimation();
                            pSprite_aeFGCredit.StopAnimation();

                            pSprite_aeFGCreditGreenRays.ClearActionsQueue();
                            pSprite_aeFGCredit.ClearActionsQueue();
                            pSprite_aeFGCreditShine.ClearActionsQueue();

                            pSprite_aeFGCreditGreenRays.SetFadeLevel(0);
                            pSprite_aeFGCredit.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 300);
                            pSprite_aeFGCreditShine.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 300);

                            pSprite_particlePicOneTransIn.StartAnimation();
                            pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_ButterFlyTrasnIn);
                        }
                        break;

                    case 4:
                        if (pSprite_BonusTimer.ActionsComplete())
                        {
                            CheckPayoutStatus();
                        }
                        break;
                }
            }
        }
        #endregion
        #region Free Spin Re-Trigger Bonus
        private void InitRetriggerBonus()
        {
            // Sets up like InitPickemBonus but on the retrigger doors. Four buttons go on coord
            // rects 9 to 12, and four prize values are drawn from the table for the scatter count
            // and shown in the boxes.
            if (!bInstaSpinsEnabled)
            {
                pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_FreeSpinsReTrigger);

                pSprite_partclePicOneOutro.SetFadeLevel(1f);
                pSprite_partclePicOneOutro.StartAnimation();
                pSprite_partclePicOneOutro.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_picOneTransOutFlowers);
            }

            // Clears any wait left from an earlier step, so the first retrigger step begins from
            // this wait only.
            pSprite_BonusTimer.ClearActionsQueue();
            pList_PickemObjects.Clear();

            for (int i = 0; i < 4; i++)
            {
                HydraPickemObject pPickemObject = new HydraPickemObject(
                    assetMapPreciousJade.coordLoader.GetRect(9 + i),
                    HandleObjectPicked,
                    0,
                    i);
                pPickemObject.SetInstaSpinsEnabled(bInstaSpinsEnabled);
                pList_PickemObjects.Add(pPickemObject);
            }

            PhantomPrizeList<PhantomPrize> pCurrentPrize = pjMathModel.GetFreeSpinPicks(_iNumberOfBonusLanded);

            for (int i = 0; i < 4; i++)
            {
                PhantomSprite pSprite_Value = new PhantomSprite();
                // fsForEachJwelbox was emptied at the start of the spin, so entry i pairs with
                // button i.
                fsForEachJwelbox.Add(pCurrentPrize.GetNext().iPrizeValue);
                if (!bInstaSpinsEnabled)
                    pSprite_Value.CreateFromText(fsForEachJwelbox[i].ToString(), assetMapPreciousJade.pCommonFont);
                GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoorsRetrigger, i).GetReplacementSprite().GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerPicOneJwelBoxFadeIn, pSprite_Value, false);
            }
            // Waits half of the outro particle's duration before the doors open.
            if (!bInstaSpinsEnabled)
                pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pSprite_partclePicOneOutro.GetParticleSystem().GetAssetDuration() * 0.5f);
            _iFsRetrigSubstate = 1;
        }

        private void UpdateRetriggerBonus()
        {
            // Steps: 1 opens the doors, 2 enables picks, 3 waits for a pick and adds its free
            // spins, 4 closes the boxes and doors, 5 hides the doors, 6 restores the animations
            // and ends the bonus. Each step waits for the bonus timer. In insta spins nothing is
            // queued on the timer, so a step runs on every update.
            if (pSprite_BonusTimer.ActionsComplete())
            {
                switch (_iFsRetrigSubstate)
                {
                    case 1:
                        if (!bInstaSpinsEnabled)
                            pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 2000f, assetMapPreciousJade.pSample_pickemDoorOpen);
                        _iFsRetrigSubstate = 2;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_PickOneShowDoorsRetrigger.SetFadeLevel(1);
                            pSprite_PickOneShowDoorsRetrigger.StartAnimation();
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pSprite_PickOneShowDoorsRetrigger.GetAEComp().GetAnimationDuration());
                        }
                        break;

                    case 2:
                        _iFsRetrigSubstate = 3;
                        foreach (HydraPickemObject pickemObject in pList_PickemObjects)
                            pickemObject.SetButtonEnabled(true);
                        break;

                    case 3:
                        //At some point in time you will select one of the boxes from the 4 present.
                        if (bInstaSpinsEnabled)
                        {
                            // Random.Range with ints excludes the upper bound, so a door from 0 to
                            // 3 is clicked. This repeats on every update in step 3 until a pick is
                            // registered.
                            int targetDoor = UnityEngine.Random.Range(0, 4);
                            pList_PickemObjects[targetDoor].Handle_AutomatedClick();
                        }
                        if (bIsPicOneButtonClicked)
                        {
                            bIsPicOneButtonClicked = false;
                            _iFsRetrigSubstate = 4;
                            // Passes the picked value to AdjustNumberOfFreeSpins, while the first
                            // pick sets the count through TriggerFreeSpins instead.
                            AdjustNumberOfFreeSpins((int)_lFreeSpinsAwarded, true);
                        }
                        break;

                    case 4:
                        _iFsRetrigSubstate = 5;
                        // All four box layers are reversed and restarted so the boxes close.
                        for (int iAnimLayer = 0; iAnimLayer < 4; iAnimLayer++)
                        {
                            GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoorsRetrigger, iAnimLayer).GetReplacementSprite().FlipAnimationPlayback();
                            GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoorsRetrigger, iAnimLayer).GetReplacementSprite().StartAnimation();
                        }
                        if (!bInstaSpinsEnabled)
                        {
                            float aeFirstAnimLength = GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, 0).GetReplacementSprite().GetAEComp().GetAnimationDuration();
                            pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + aeFirstAnimLength, assetMapPreciousJade.pSample_picOneJwelBoxClose);

                            pSprite_PickOneShowDoorsRetrigger.FlipAnimationPlayback();
                            float aeSecondAnimLength = GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoorsRetrigger, 0).GetReplacementSprite().GetAEComp().GetAnimationDuration();
                            pSprite_PickOneShowDoorsRetrigger.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + aeSecondAnimLength);
                            pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + aeSecondAnimLength + 800f, assetMapPreciousJade.pSample_picOneDoorClose);

                            // The timer waits for the box close, the door close and 0.4 of the
                            // outro particle, all measured from now.
                            float thirdAnimLength = pSprite_PickOneShowDoorsRetrigger.GetAEComp().GetAnimationDuration();
                            pSprite_partclePicOneOutro.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + thirdAnimLength + aeSecondAnimLength);
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(),
                                thirdAnimLength + aeSecondAnimLength + pSprite_partclePicOneOutro.GetParticleSystem().GetAssetDuration() * 0.4f);
                            pSprite_partclePicOneOutro.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + thirdAnimLength + aeSecondAnimLength, assetMapPreciousJade.pSample_picOneTransOutFlowers);
                        }
                        break;

                    case 5:
                        _iFsRetrigSubstate = 6;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_PickOneShowDoorsRetrigger.SetFadeLevel(0f);
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 800f);
                        }
                        break;

                    case 6:
                        // Reverses the door and boxes back and puts a fresh box composition into
                        // the picked slot, replacing the opened-box clone, so the next retrigger
                        // starts from the closed look.
                        _iFsRetrigSubstate = 0;
                        FlipDoorAndJwelBoxAnim(pSprite_PickOneShowDoorsRetrigger);
                        PhantomSprite pRevealedContent = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), _pMidPoint, 1.0f);
                        GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoorsRetrigger, _iJwelBoxIdSelected).SetReplacementSprite(pRevealedContent);
                        CheckPayoutStatus();
                        break;
                }
            }
        }
        #endregion
        #region Free Spin Trans In

        private void UpdateFsTransIn()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                // Step 0 resets the pick visuals as retrigger step 6 does, then shows the
                // free-spin reel set and restores swapped symbol animations. Step 1 ends the bonus
                // after 0.3 of the outro particle's duration.
                switch (_iFsSubstate)
                {
                    case 0:
                        // Undoes the reversal made in pick step 6, so the doors and boxes play
                        // forward again.
                        FlipDoorAndJwelBoxAnim(pSprite_PickOneShowDoors);
                        PhantomSprite pRevealedContent = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), _pMidPoint, 1.0f); 
                        GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, _iJwelBoxIdSelected).SetReplacementSprite(pRevealedContent);

                        pListReelSets.At(0).SetIsActive(false);
                        pListReelSets.At(0).SetIsVisible(false);
                        pListReelSets.At(1).SetIsActive(true);
                        pListReelSets.At(1).SetIsVisible(true);

                        ResetSymbolAeComps();

                        _iFsSubstate = 1;
                        if (!bInstaSpinsEnabled)
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pSprite_partclePicOneOutro.GetParticleSystem().GetAssetDuration() * 0.3f);
                        break;

                    case 1:
                        CheckPayoutStatus();
                        break;
                }
            }
        }
        #endregion
        #region PickEm TransIn Anim (Trans Plane -> Selection), coin show and deduct.
        /// <summary>
        /// Pick callback for all four buttons. Every button is disabled first, so only one pick
        /// counts. The box id and its free-spin value are then recorded. In normal play, the value
        /// is shown inside an opened box, placed into that slot of the door animation for the
        /// current bonus (1 pick, 4 retrigger). The other three boxes fade 500 after the reveal.
        /// </summary>
        private void HandleObjectPicked(int iID, int iValue, float fRevealDuration)
        {
            foreach (HydraPickemObject button in pList_PickemObjects)
                button.SetButtonEnabled(false);

            _iJwelBoxIdSelected = iID;
            if (!bInstaSpinsEnabled)
            {
                PhantomSprite pContentSprite = new PhantomSprite();
                pContentSprite.CreateFromText(fsForEachJwelbox[iID].ToString(), assetMapPreciousJade.pCommonFont);

                pSprite_pickOneJwelBoxForDoorOpen.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerPicOneJwelBoxTallFont, pContentSprite, false);
                pSprite_pickOneJwelBoxForDoorOpen.SetFadeLevel(1f);

                pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_picOneJwelBox);
                if (GetCurrentBonusID() == 1)
                {
                    GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, iID).SetReplacementSprite(pSprite_pickOneJwelBoxForDoorOpen.Clone());
                    GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, iID).StartAnimating();
                }
                else if (GetCurrentBonusID() == 4)
                {
                    GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoorsRetrigger, iID).SetReplacementSprite(pSprite_pickOneJwelBoxForDoorOpen.Clone());
                    GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoorsRetrigger, iID).StartAnimating();
                }
            }
            _lFreeSpinsAwarded = fsForEachJwelbox[iID];
            bIsPicOneButtonClicked = true;

            // The reveal time is the layer's frame count divided by 30; for example, 45 frames
            // give 1.5. The bonus timer waits that plus 1500.
            float fRevealDuration1 = (GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, iID).GetFrameCount() / 30.0f);
            if (!bInstaSpinsEnabled)
                pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fRevealDuration1 + 1500f);

            // Play Fade Out for all other 3 buttons
            PlayFadeOutForAllButtonsExcept(iID, fRevealDuration1);
        }

        /// <summary>
        /// Starts the replacement animations of the boxes not picked at now + waitForDuration +
        /// 500. Bonus ids other than 1 and 4 queue nothing.
        /// </summary>
        private void PlayFadeOutForAllButtonsExcept(int iID, float waitForDuration)
        {
            // Make all other 3 buttons fade out after selection.
            int i = 0; float currentTime = PhantomUtil.PhantomGetTimeMS();
            int j = 0;

            while (i < pList_PickemObjects.Count)
            {
                if (i == iID)
                {
                    i++;
                    continue;
                }

                if (GetCurrentBonusID() == 1)
                {
                    GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, i).GetReplacementSprite().QueueStartAnimation(currentTime + waitForDuration + 500f);
                }
                else if (GetCurrentBonusID() == 4)
                {
                    GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoorsRetrigger, i).GetReplacementSprite().QueueStartAnimation(currentTime + waitForDuration + 500f);
                }

                i++;
                j++;
            }
        }

        /// <summary>
        /// Button ids do not follow the layer order: 0 uses box layer 02, 1 uses 01, 2 uses 04 and
        /// 3 uses 03. Any other id falls back to 02.
        /// </summary>
        private PhantomAfterEffectsLayer GetPickemButtonAeLayerForButtonID(PhantomSprite spriteForDoorAnim, int iID)
        {
            switch (iID)
            {
                case 0:
                    return spriteForDoorAnim.GetAEComp().GetLayer(assetMapPreciousJade.attachLayerPicOneJweleBox02);
                case 1:
                    return spriteForDoorAnim.GetAEComp().GetLayer(assetMapPreciousJade.attachLayerPicOneJweleBox01);
                case 2:
                    return spriteForDoorAnim.GetAEComp().GetLayer(assetMapPreciousJade.attachLayerPicOneJweleBox04);
                case 3:
                    return spriteForDoorAnim.GetAEComp().GetLayer(assetMapPreciousJade.attachLayerPicOneJweleBox03);
                default:
                    return spriteForDoorAnim.GetAEComp().GetLayer(assetMapPreciousJade.attachLayerPicOneJweleBox02);
            }
        }

        private void InitPickemBonus()
        {
            // Creates four buttons on coord rects 9 to 12, draws four values from the prize table
            // for the landed scatter count and writes each value into its box.
            pList_PickemObjects.Clear();
            for (int i = 0; i < 4; i++)
            {
                HydraPickemObject pPickemObject = new HydraPickemObject(assetMapPreciousJade.coordLoader.GetRect(9 + i), HandleObjectPicked, 0, i);
                pPickemObject.SetInstaSpinsEnabled(bInstaSpinsEnabled);
                pList_PickemObjects.Add(pPickemObject);
            }
            PhantomPrizeList<PhantomPrize> pCurrentPrize = pjMathModel.GetFreeSpinPicks(_iNumberOfBonusLanded);
            for (int i = 0; i < 4; i++)
            {
                PhantomSprite pSprite_Value = new PhantomSprite();
                long currentPrize = pCurrentPrize.GetNext().iPrizeValue;
                fsForEachJwelbox.Add(currentPrize);
                if (!bInstaSpinsEnabled)
                    pSprite_Value.CreateFromText(currentPrize.ToString(), assetMapPreciousJade.pCommonFont);
                GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, i).GetReplacementSprite().GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerPicOneJwelBoxFadeIn, pSprite_Value, false);

                // A box left reversed by an earlier pick is flipped back so it opens forward. The
                // door sprite gets the same check below.
                if (GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, i).GetReplacementSprite().IsAnimationPlaybackFlipped())
                {
                    GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, i).GetReplacementSprite().FlipAnimationPlayback();
                }
            }

            if (pSprite_PickOneShowDoors.IsAnimationPlaybackFlipped())
                pSprite_PickOneShowDoors.FlipAnimationPlayback();

            // The pick starts from step 0 every time.
            _iPickOneSubstate = 0;
        }

        private void UpdatePickemBonus()
        {
            // Steps: 0 swaps to the free-spin background and opens the doors, 1 plays the award
            // animation and free-spin music, 2 enables the buttons, 3 waits for a pick, 4 shows
            // the free-game win, 5 counts up the spins awarded, 6 closes the boxes and doors, 7
            // plays the outro, 8 hides the doors and ends the bonus. A step runs only once the
            // bonus timer's waits are done.
            if (pSprite_BonusTimer.ActionsComplete())
            {
                switch (_iPickOneSubstate)
                {
                    case 0:
                        _iPickOneSubstate = 1;
                        if (!bInstaSpinsEnabled)
                        {
                            //Swap the Background and Overlay into freeOnes.
                            pSprite_BkgFree.SetFadeLevel(1);
                            pSprite_ReelFrameFree.SetFadeLevel(1);
                            pSprite_BkgMain.SetFadeLevel(0);
                            pSprite_ReelFrameMain.SetFadeLevel(0);

                            pSprite_PickOneShowDoors.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                            pSprite_PickOneShowDoors.SetFadeLevel(1);
                            // The door-open sound is queued 2000 after the door animation starts.
                            pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 2000f, assetMapPreciousJade.pSample_pickemDoorOpen);
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pSprite_PickOneShowDoors.GetAEComp().GetAnimationDuration());
                        }
                        break;

                    case 1:
                        _iPickOneSubstate = 2;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_PickOneAwardAnim.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                            pSlotCelebrationManager.StartFreeSpinMusic();
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pSprite_PickOneAwardAnim.GetAEComp().GetAnimationDuration());
                        }
                        break;

                    case 2:
                        _iPickOneSubstate = 3;
                        foreach (HydraPickemObject pickemObject in pList_PickemObjects)
                            pickemObject.SetButtonEnabled(true);
                        break;

                    case 3:
                        //At some point in time you will select one of the boxes from the 4 present.
                        if (bInstaSpinsEnabled)
                        {
                            // Random.Range with ints picks a door from 0 to 3. In insta spins this
                            // repeats on every update until the pick registers.
                            int targetDoor = UnityEngine.Random.Range(0, 4);
                            pList_PickemObjects[targetDoor].Handle_AutomatedClick();
                        }
                        if (bIsPicOneButtonClicked)
                        {
                            bIsPicOneButtonClicked = false;
                            _iPickOneSubstate = 4;
                        }
                        break;

                    case 4:
                        _iPickOneSubstate = 5;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_aeFGWin.StartAnimation();
                            pSprite_aeFGWin.SetFadeLevel(1);
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2260);
                        }
                        break;

                    case 5:
                        // Waits until the queued count-up text changes have played.
                        // CountupFreeSpinsAwarded leaves the counter at the award plus one, so the
                        // second pass takes the else branch, and an award of 0 goes there at once.
                        if (pSprite_FontFGWin.ActionsComplete())
                        {
                            float fTimeToResumeAnims = PhantomUtil.PhantomGetTimeMS();
                            if (_iFreeSpinAwardedCountUp < _lFreeSpinsAwarded)
                            {

                                CountupFreeSpinsAwarded(fTimeToResumeAnims, pSprite_FontFGWin, (int)_lFreeSpinsAwarded);
                            }
                            else
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    // Stops the count-up tick one sample length from now, queues a
                                    // fade of the win animation and kills its particles.
                                    pSprite_FontFGWin.QueueStopSound(fTimeToResumeAnims + assetMapPreciousJade.pSample_picOneFsAwardTillCountup.GetSampleLength(), assetMapPreciousJade.pSample_picOneFsAwardTillCountup);
                                    _iFreeSpinAwardedCountUp = 0;
                                    pSprite_aeFGWin.QueueFade(fTimeToResumeAnims, 0, 1800);
                                    // Kill Particle System.
                                    pSprite_particleFGWin.QueueKillParticles(fTimeToResumeAnims);
                                }
                                _iPickOneSubstate = 6;
                                // Waits a third of the win animation's length before the boxes
                                // close.
                                if (!bInstaSpinsEnabled)
                                    pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pSprite_aeFGWin.GetAEComp().GetAnimationDuration() / 3);
                            }
                        }
                        break;

                    case 6:
                        _iPickOneSubstate = 7;
                        // The box layers are reversed and replayed so the boxes close before the
                        // doors.
                        for (int iAnimLayer = 0; iAnimLayer < 4; iAnimLayer++)
                        {
                            GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, iAnimLayer).GetReplacementSprite().FlipAnimationPlayback();
                            GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, iAnimLayer).GetReplacementSprite().StartAnimation();
                        }
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_PickOneShowDoors.FlipAnimationPlayback();

                            float aeFirstAnimLength = GetPickemButtonAeLayerForButtonID(pSprite_PickOneShowDoors, 0).GetReplacementSprite().GetAEComp().GetAnimationDuration();
                            pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + aeFirstAnimLength, assetMapPreciousJade.pSample_picOneJwelBoxClose);

                            pSprite_PickOneShowDoors.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + aeFirstAnimLength);
                            pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + aeFirstAnimLength + 800f, assetMapPreciousJade.pSample_picOneDoorClose);

                            // The timer covers the door animation's length, counted from now
                            // rather than from the delayed start.
                            float aeSecondAnimLength = pSprite_PickOneShowDoors.GetAEComp().GetAnimationDuration();
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), aeSecondAnimLength);
                        }
                        break;

                    case 7:
                        _iPickOneSubstate = 8;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_partclePicOneOutro.SetFadeLevel(1f);
                            pSprite_partclePicOneOutro.StartAnimation();
                            pSprite_partclePicOneOutro.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_picOneTransOutFlowers);
                            pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pSprite_partclePicOneOutro.GetParticleSystem().GetAssetDuration() * 0.5f);
                        }
                        break;

                    case 8:
                        _iPickOneSubstate = 0;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_PickOneShowDoors.SetFadeLevel(0f);
                        }
                        CheckPayoutStatus();
                        break;
                }
            }
        }

        private void InitPickemTransInBonus()
        {
            // Starts the butterfly particle and waits 0.36 of its duration before
            // UpdatePickemTransInBonus ends the bonus. In insta spins no wait is queued, so the
            // bonus ends on the first update.
            if (!bInstaSpinsEnabled)
            {
                pSprite_particlePicOneTransIn.StartAnimation();
                pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_ButterFlyTrasnIn);

                pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pSprite_particlePicOneTransIn.GetParticleSystem().GetAssetDuration() * 0.36f);
            }
        }

        private void UpdatePickemTransInBonus()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        #endregion
        #endregion

        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);

            // Each landing asks the next reel to stop after 50, so the reels stop one after
            // another.
            if (iReelID < 4)
                pListReelSets[iSetID].StopReel(iReelID + 1, 50);//Minor Pause due to bouncing back audio matching.

            //When wild symbols cover every reel up to the landed one
            if (IsWildLandedOnEntireReelsUpto(iReelID) && !bInstaSpinsEnabled)
                pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_Top[iReelID + 1]);

            //Play the scatter anticipation from reel 3rd to 5th based on their count
            if (iReelID < 4 && !IsDoingFreeSpins)
            {
                // Only reels 0 to 3 can lead to anticipation on a following reel.
                PlayNextScatterAnticipation(iSetID, iReelID);
            }

            // When reels 0 to 2 land all wild, the emitter over reel 3 starts and reel 3 is asked
            // to stop after 2000. The same is done below for reels 0 to 3 and reel 4.
            if (iReelID == 2 && IsWildLandedOnEntireReelsUpto(2) && !bInstaSpinsEnabled)
            {
                pSprite_anticipatioinOnReelFourth.StartAnimation();
                pListReelSets.At(iSetID).StopReel(iReelID + 1, 2000);
                pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_Anticipation);
            }
            if (iReelID == 3 && IsWildLandedOnEntireReelsUpto(3))
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                if (!bInstaSpinsEnabled)
                {
                    pSprite_anticipatioinOnReelFivth.QueueStartAnimation(fTime);
                    pListReelSets.At(iSetID).StopReel(iReelID + 1, 2000);
                    pSprite_Sound.QueuePlaySound(fTime, assetMapPreciousJade.pSample_Anticipation);
                }
            }

            // The last reel's landing ends any anticipation sound still playing.
            if (iReelID == 4 && assetMapPreciousJade.pSample_Anticipation.IsPlaying())
                assetMapPreciousJade.pSample_Anticipation.Stop();

            // Scatters are counted only in the base game; in free spins a retrigger is found by
            // the pre-pay count instead.
            if(!IsDoingFreeSpins)
                CheckScatterSymbolLanded(iSetID, iReelID);

        }

        private void CheckScatterSymbolLanded(int iSetID, int iReelID)
        {
            // Adds the scatters in rows 1 to 4 of the landed reel to the spin total. After the
            // last reel, a total of three or more plays the bell. For example, scatters on reels
            // 0, 2 and 4 give totals of 1, 1, 2, 2 and 3, and the bell plays.
            for (int i = 1; i <= 4; i++)
            {
                if (GetSymbolImageIndex(iSetID, iReelID, i) == 11)
                    _iNumberOfScatterSymbol++;
            }

            if (iReelID == 4 && _iNumberOfScatterSymbol >= 3)
                pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_Bell);

        }

        private void CheckDragonWildSymbolLanded(int iSetID)
        {
            // For every visible wild in the given set, queues a fade on the still dragon for that
            // reel and row and moves it to the symbol's position. The position is read from the
            // active set.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    if (GetSymbolImageIndex(iSetID, i, j) == 0)
                    {
                        if (IsDoingFreeSpins)
                        {
                            pSprite_DragonStaticSymbols_Free[i][j].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 1, 0);
                            pSprite_DragonStaticSymbols_Free[i][j].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetId(), i, j));
                        }
                        else
                        {
                            pSprite_DragonStaticSymbols[i][j].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 1, 0);
                            pSprite_DragonStaticSymbols[i][j].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetId(), i, j));
                        }

                    }
                }
            }
        }

        private void PlayNextScatterAnticipation(int iSetID, int iReelID)
        {
            // Rescans reels 0 to iReelID on every landing, so _iNumberOfScatterLanded counts a
            // scatter again each time. Example with scatters on reels 0 and 1: landing reel 0
            // gives count 1 and the landing sound. Landing reel 1 gives count 2 (reel 0 again,
            // scatterBasedCounter 1), then count 3 (scatterBasedCounter 2), so emitter 0 lights
            // and reel 2 is asked to stop after 2000. Landing reel 2 does the same for emitter 1
            // and reel 3.
            int symbolImageIndex = -1;
            int scatterBasedCounter = 0;

            for (int reelCounter = 0; reelCounter <= iReelID; reelCounter++)
            {
                for (int rowCounter = 1; rowCounter <= 4; rowCounter++)
                {
                    symbolImageIndex = pListReelSets.At(GetAppropriateReelSetId()).GetReel(reelCounter).GetSymbolImageIndex(rowCounter);
                    if (symbolImageIndex == 11)
                    {
                        scatterBasedCounter++;
                        _iNumberOfScatterLanded++;

                        // && binds before ||, so the landing sound plays only when the running
                        // count is exactly 1 and that scatter is on reel 0, 1 or 2.
                        if (_iNumberOfScatterLanded == 1 && reelCounter == 0 || _iNumberOfScatterLanded == 1 && reelCounter == 1 || _iNumberOfScatterLanded == 1 && reelCounter == 2)
                        {
                            pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_BonusLanding);
                        }
                        else if (scatterBasedCounter >= 2 && iReelID >= 1)
                        {
                            // Reel id 1, 2 or 3 maps to pick emitter 0, 1 or 2 over the next reel.
                            // Reel 0 has no emitter over its next reel, so it is excluded.
                            int pickDoorId = iReelID - 1;
                            if (!bInstaSpinsEnabled)
                            {
                                pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_Anticipation);
                                pSprite_anticipatioinPickem[pickDoorId].StartAnimation();
                                pListReelSets.At(iSetID).StopReel(iReelID + 1, 2000);
                            }
                        }
                    }
                }
            }
        }

        private int GetAppropriateReelSetId()
        {
            // 1 in free spins and 0 otherwise, matching the order InitReelSets added the sets.
            return IsDoingFreeSpins ? 1 : 0;
        }

        private bool IsWildLandedOnEntireReelsUpto(int reelId)
        {
            // True only if every row 1 to 4 of reels 0 to reelId holds the wild (id 0); the first
            // other symbol ends the scan.
            int symbolImageIndex = -1;

            for (int reelCounter = 0; reelCounter <= reelId; reelCounter++)
            {
                for (int rowCounter = 1; rowCounter <= 4; rowCounter++)
                {
                    symbolImageIndex = pListReelSets.At(GetAppropriateReelSetId()).GetReel(reelCounter).GetSymbolImageIndex(rowCounter);
                    if (symbolImageIndex != 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool IsRoyalSymbol(int symbolId)
        {
            return symbolId == 7 || symbolId == 8 || symbolId == 9 || symbolId == 10;
        }

        #region Victory Lap Functions

        protected override void HandleShowWinningLine(SlotEvent e)
        {
            // For each line shown, this swaps per-instance animations onto the line's paying
            // symbols, places the still dragons once per spin, shows the credit tally over the
            // first symbol and moves the symbols to the overlay lists. In free spins, a scatter on
            // the line hides the tally.
            base.HandleShowWinningLine(e);
            SlotEventShowWinningLine eShowLine = (e as SlotEventShowWinningLine);
            WinningLineInfo winningLine = eShowLine.winningLines.At(eShowLine.currentShowingIndex);
            PhantomArrayList<HydraSymbol> pSymbolsOnLines = winningLine.GetPayingSymbolsInPayline();
            int wildCount = 0;

            // A line without paying symbols changes nothing and leaves the previous line's look in
            // place.
            if (pSymbolsOnLines.Count == 0)
                return;

            // AddSymbolAeComps also clears the overlay lists, so only this line's symbols are
            // drawn above the reels.
            AddSymbolAeComps(pSymbolsOnLines);

            if(!isDragonWildSymbolLanded)
            {
                CheckDragonWildSymbolLanded(GetAppropriateReelSetId());
                isDragonWildSymbolLanded = true;
            }

            string dollarValue = HydraUtil.GetFormattedNumberStringFromPennies(winningLine.creditsWon, true, m_iBetPerLine >= 100, false);
            //Setting up the Value
            pSprite_FontPaylineCreditValue.SetText(dollarValue);
            //Setting up the AE Sequence.
            pSprite_aeCompPaylineTally.SetMidPosition(pSymbolsOnLines[0].GetMidPosition());
            pSprite_aeCompPaylineTally.SetFadeLevel(1.0f);
            pSprite_aeCompPaylineTally.StartAnimation();

            for (int j = 0; j < pSymbolsOnLines.Count; j++)
            {
                HydraSymbol pSymbol = pSymbolsOnLines.At(j);
                int symbolIndex = pSymbol.GetIndex();

                // Second-layer symbols go to the list drawn after the first one; the scatter and
                // the wild were given two-layer rendering in InitSymbols.
                if (pSymbol.DoesSymbolRenderOnSecondLayer())
                    pList_SymbolsOnOverlayLayer_SecondLayer.Add(pSymbol);
                else
                pList_SymbolsOnOverlayLayer.Add(pSymbol);

                if(symbolIndex == 11 && IsDoingFreeSpins)
                {
                    pSprite_aeCompPaylineTally.SetFadeLevel(0f);
                    pSprite_aeCompPaylineTally.StopAnimation();
                }

                if(symbolIndex == 0)
                {
                    wildCount++;
                }

                // The particle layer of the symbol's new composition is stopped, the symbol
                // animation is started, and then the layer is started again. The layer is chosen
                // by symbol id from the list for the current mode.
                if(IsDoingFreeSpins)
                {
                    pSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().GetLayer(assetMapPreciousJade.particle_AttachLayerFree[symbolIndex]).StopAnimating();
                    pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    pSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().GetLayer(assetMapPreciousJade.particle_AttachLayerFree[symbolIndex]).StartAnimating();
                }
                else
                {
                    pSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().GetLayer(assetMapPreciousJade.particle_AttachLayerMain[symbolIndex]).StopAnimating();
                    pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    pSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().GetLayer(assetMapPreciousJade.particle_AttachLayerMain[symbolIndex]).StartAnimating();
                }
            }
        }

        private void AddRoyalTextures(HydraSymbol symbol, int symbolIndex)
        {
            // Takes the next royal copy index for this id and attaches that copy's texture to the
            // symbol's first composition, on the royal layer of the current mode. Ids must be 7 to
            // 10; for example, id 9 uses row 2 of the sprite array.
            int layerIndex = IsDoingFreeSpins ? assetMapPreciousJade.attachLayerRoyalSymbolsFree : assetMapPreciousJade.attachLayerRoyalSymbolsMain;
            int animCompIndex = GetIndexForRoyalSymbols(symbolIndex, true);
            symbol.GetAECompSymbolAnimations().At(0).GetAEComp().ReplaceLayerWithPhantomSprite(layerIndex,
                IsDoingFreeSpins ? pSprite_RoyalSymbols_Free[symbolIndex - 7][animCompIndex] : pSprite_RoyalSymbols[symbolIndex - 7][animCompIndex], false);
        }

        private void AddSymbolAeComps(PhantomArrayList<HydraSymbol> winningSymbols)
        {
            // First restores any earlier swap, then gives each winning symbol the next unused copy
            // for its id, so two Kings on one line get copies 0 and 1. A negative index is logged
            // and that symbol is skipped.
            int i = 0;
            ResetSymbolAeComps();

            for (i = 0; i < winningSymbols.Count; i++)
            {
                HydraSymbol winningSymbol = winningSymbols.At(i);

                winningSymbol.StopAnimation();
                // The original composition is read before the list is cleared.
                AnimatingAEComposition originalAEComp = winningSymbol.GetAECompSymbolAnimations().At(0).GetAEComp();
                winningSymbol.ClearListOfAECompsAsSymbolsAnimations();

                int symbolIndex = winningSymbol.GetIndex();
                int animCompIndex = GetIndexForAEComp(symbolIndex, true);

                if (animCompIndex < 0)
                {
                    PhantomLog.Error("Index returned is wrong: " + animCompIndex);
                    continue;
                }

                if (IsDoingFreeSpins)
                {
                    winningSymbol.SetAECompAsSymbolAnimation(pAEComp_Free[symbolIndex][animCompIndex]);
                }
                else
                {
                    winningSymbol.SetAECompAsSymbolAnimation(pAEComp_Main[symbolIndex][animCompIndex]);
                }

                if (IsRoyalSymbol(symbolIndex))
                    AddRoyalTextures(winningSymbol, symbolIndex);

                ListOfWiningSymbols.Add(winningSymbol);
                // The composition the symbol had before is recorded so ResetSymbolAeComps can
                // restore it.
                ListOfWiningSymbol_Aecomps.Add(originalAEComp);
            }
        }

        private void ResetSymbolAeComps()
        {
            // Zeroes every copy counter and gives each swapped symbol back its recorded
            // composition (not during insta spins). Royal textures are reattached, and then both
            // record lists and the overlay lists are emptied. Reattaching moves the royal counters
            // forward, so they are zeroed again at the end.
            int i = 0;

            iCounter_SYMBOL_WILD = 0; iCounter_SYMBOL_A = 0; iCounter_SYMBOL_B = 0; iCounter_SYMBOL_C = 0;
            iCounter_SYMBOL_D = 0; iCounter_SYMBOL_E = 0; iCounter_SYMBOL_F = 0; iCounter_SYMBOL_G = 0;
            iCounter_SYMBOL_H = 0; iCounter_SYMBOL_I = 0; iCounter_SYMBOL_J = 0; iCounter_SYMBOL_SCATTER = 0;
            iCounter_RoyalSym_G = 0; iCounter_RoyalSym_H = 0; iCounter_RoyalSym_I = 0; iCounter_RoyalSym_J = 0;

            for (i = 0; i < ListOfWiningSymbols.Count; i++)
            {
                if (!bInstaSpinsEnabled)
                {
                    ListOfWiningSymbols[i].StopAnimation();
                    ListOfWiningSymbols[i].ClearListOfAECompsAsSymbolsAnimations();
                    ListOfWiningSymbols[i].SetAECompAsSymbolAnimation(ListOfWiningSymbol_Aecomps[i]);
                }
 
                if (IsRoyalSymbol(ListOfWiningSymbols[i].GetIndex()))
                    AddRoyalTextures(ListOfWiningSymbols[i], ListOfWiningSymbols[i].GetIndex());
            }

            ListOfWiningSymbols.Clear(); ListOfWiningSymbol_Aecomps.Clear();

            pList_SymbolsOnOverlayLayer.Clear();
            pList_SymbolsOnOverlayLayer_SecondLayer.Clear();

            iCounter_RoyalSym_G = 0; iCounter_RoyalSym_H = 0; iCounter_RoyalSym_I = 0; iCounter_RoyalSym_J = 0;
        }

        private int GetIndexForAEComp(int symbolIndex, bool incrementAfterwards)
        {
            // Returns the current copy count for the id and, when asked, increments it; ids
            // outside 0 to 11 return -1. With one symbol per reel, a line gives copies 0 to 4,
            // matching the five copies built in InitSymbolLists.
            int animCompIndex = -1;
            switch (symbolIndex)
            {
                case (0):
                    animCompIndex = iCounter_SYMBOL_WILD;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_WILD++;
                    break;

                case (1):
                    animCompIndex = iCounter_SYMBOL_A;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_A++;
                    break;

                case (2):
                    animCompIndex = iCounter_SYMBOL_B;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_B++;
                    break;

                case (3):
                    animCompIndex = iCounter_SYMBOL_C;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_C++;
                    break;

                case (4):
                    animCompIndex = iCounter_SYMBOL_D;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_D++;
                    break;

                case (5):
                    animCompIndex = iCounter_SYMBOL_E;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_E++;
                    break;

                case (6):
                    animCompIndex = iCounter_SYMBOL_F;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_F++;
                    break;

                case (7):
                    animCompIndex = iCounter_SYMBOL_G;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_G++;
                    break;

                case (8):
                    animCompIndex = iCounter_SYMBOL_H;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_H++;
                    break;

                case (9):
                    animCompIndex = iCounter_SYMBOL_I;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_I++;
                    break;

                case (10):
                    animCompIndex = iCounter_SYMBOL_J;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_J++;
                    break;

                case (11):
                    animCompIndex = iCounter_SYMBOL_SCATTER;
                    if (incrementAfterwards)
                        iCounter_SYMBOL_SCATTER++;
                    break;
            }
            return animCompIndex;
        }

        private int GetIndexForRoyalSymbols(int symbolIndex, bool incrementAfterwards)
        {
            // Same pattern for ids 7 to 10 only; any other id gives -1.
            int animCompIndex = -1;
            switch (symbolIndex)
            {
                case (7):
                    animCompIndex = iCounter_RoyalSym_G;
                    if (incrementAfterwards)
                        iCounter_RoyalSym_G++;
                    break;

                case (8):
                    animCompIndex = iCounter_RoyalSym_H;
                    if (incrementAfterwards)
                        iCounter_RoyalSym_H++;
                    break;

                case (9):
                    animCompIndex = iCounter_RoyalSym_I;
                    if (incrementAfterwards)
                        iCounter_RoyalSym_I++;
                    break;

                case (10):
                    animCompIndex = iCounter_RoyalSym_J;
                    if (incrementAfterwards)
                        iCounter_RoyalSym_J++;
                    break;
            }
            return animCompIndex;
        }

        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            // Dragging reels changes what is visible, so the swapped animations and the still
            // dragons are reset.
            base.HandleDraggingReels(mousePos);
            ResetSymbolAeComps();
            ResetDragonStaticSymbols();
        }

        private void PlayTreeOrCoinSound(PhantomArrayList<HydraSymbol> winningSymbols, int wildCount, int treeOrCoinCount, int winningSymbolIndex)
        {
            // Chooses by line length: with 3 symbols any tree or coin is enough, with 4 their
            // count must be at least the wild count, and with 5 at least 2. Other lengths play
            // nothing.
            if (winningSymbols.Count == 3)
            {
                if (treeOrCoinCount >= 1)
                    PlaySymbolTreeOrCoinSound(winningSymbolIndex);
            }
            else if (winningSymbols.Count == 4)
            {
                if (treeOrCoinCount >= wildCount)
                    PlaySymbolTreeOrCoinSound(winningSymbolIndex);
            }
            else if (winningSymbols.Count == 5)
            {
                if (treeOrCoinCount >= 2)
                    PlaySymbolTreeOrCoinSound(winningSymbolIndex);
            }
        }

        private void PlaySymbolTreeOrCoinSound(int winningSymbolIndex)
        {
            // Id 2 plays the tree sample and id 3 the coins sample. Other ids, and insta spins,
            // play nothing.
            if (winningSymbolIndex == 2 && !bInstaSpinsEnabled)
            {
                pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_Tree);
            }

            if (winningSymbolIndex == 3 && !bInstaSpinsEnabled)
            {
                pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMapPreciousJade.pSample_Coins);
            }
        }

        protected void CountupFreeSpinsAwarded(float fTime, PhantomSprite pSpriteText, int winAmount, bool isString = false)
        {
            float fIncrementer;
            int targetNumber = 1;
            // Queues text changes 1 to winAmount with a tick after each, stepped by size: up to 5
            // uses 200, up to 15 uses 160, up to 20 uses 135, up to 50 uses 80, and above that 40.
            // For 10, the texts fall at fTime, +160 and so on up to +1440, and the last tick at
            // +1600.
            if (winAmount <= 5)
                fIncrementer = 200;
            else if (winAmount <= 15)
                fIncrementer = 160;
            else if (winAmount <= 20)
                fIncrementer = 135;
            else if (winAmount <= 50)
                fIncrementer = 80;
            else
                fIncrementer = 40;

            for (targetNumber = 1; targetNumber <= winAmount; targetNumber++)
            {
                if (isString)
                {
                    // With isString each step is formatted as pennies, using the same bet flag as
                    // the other money displays.
                    if(!bInstaSpinsEnabled)
                        pSpriteText.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(targetNumber, true, m_iBetPerLine >= 100, true));
                }
                else
                {
                    if (!bInstaSpinsEnabled)
                        pSpriteText.QueueChangeText(fTime, targetNumber.ToString());
                }
                fTime += fIncrementer;
                if(!bInstaSpinsEnabled)
                    pSpriteText.QueuePlaySound(fTime, assetMapPreciousJade.pSample_picOneFsAwardTillCountup);
            }
            // The loop leaves targetNumber at winAmount + 1, and that value is stored even in
            // insta spins, when nothing was queued.
            _iFreeSpinAwardedCountUp = targetNumber;
        }

        public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            int i;
            HydraSymbol symbolOnLine;
            bool foundLine = false;

            // Moves the first line whose deciding symbol has a winning sound to the front and
            // keeps the rest in order. On a wild-led line, the first non-wild symbol decides.
            // Example: with lines A, B and C where B has a sound, PushFront gives B, A, B, C, and
            // removing index 2 leaves B, A, C.
            for (i = 0; !foundLine && i < pList_Lines.Size(); i++)
            {
                symbolOnLine = pList_Lines[i].GetWinningHydraSymbol();
                if (symbolOnLine.SymbolIsWild())
                    symbolOnLine = FindAndReturnFirstNonWildSymbolInLine(pList_Lines[i]);
                if (symbolOnLine.GetWinningSymbolSound() != null)
                {
                    pList_Lines.PushFront(pList_Lines[i]);//adds at the very First index.
                    pList_Lines.RemoveAt(i + 1); // removes the First Added index
                    foundLine = true;
                    break;
                }
            }

            return pList_Lines;
        }

        private HydraSymbol FindAndReturnFirstNonWildSymbolInLine(WinningLineInfo winningLine)
        {
            PhantomArrayList<HydraSymbol> symbols = winningLine.GetSymbolsInPayline();
            // Looks only at the first winningSymbolCount symbols. A line that is all wild returns
            // its first symbol.
            for (int i = 0; i < winningLine.winningSymbolCount; i++)
            {
                if (!symbols[i].SymbolIsWild())
                    return symbols[i];
            }
            return symbols[0];
        }

        public override void PlayWinningSymbolSound()
        {
            // Go through all the reel sets.
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                // Find the reel set that is active.
                if (pListReelSets[i].GetIsActive() == true)
                {
                    // Find the first winning hydra symbol and play its winning symbol sound.
                    PhantomArrayList<WinningLineInfo> pLines = pListReelSets[i].GetCurrentWinningLines();
                    // Only the first winning line of an active set is checked. The loop stops
                    // after the first sample found, and in insta spins it stops there without
                    // playing.
                    if (pLines.Size() > 0)
                    {
                        HydraSymbol pSymbol = pLines[0].GetWinningHydraSymbol();
                        if (pSymbol != null)
                        {
                            PhantomSample pSample = pSymbol.GetWinningSymbolSound();
                            if (pSample != null)
                            {
                                if(!bInstaSpinsEnabled)
                                    pSample.Play();
                                break;
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
