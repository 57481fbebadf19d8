/*
 * Wraps a NewWinstack built from the same assets and passes almost every IWinstack call through to
 * it. On top of that it keeps one text sprite showing the unique-payline count for the winning
 * line on display. The constructor subscribes two handlers to the slot event dispatcher. On
 * SHOW_WINNING_LINE it counts the distinct reels the line's symbols occupy, uses that count to
 * choose a ways rect for the sprite's position and sets the sprite's text; scatter and bonus lines
 * hide the sprite instead. CLEAR_WINNING_LINES hides and blanks it. Update and Draw run the inner
 * winstack first and the sprite second, and Destroy removes the subscriptions.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// A winstack for Anyway Pay slots
    /// </summary>
    public class AnywayPayWinstack : IWinstack
    {
        /// <summary>
        /// Inner winstack that does the shared work; every IWinstack member here forwards to it,
        /// and only the event handling and the combination text are added.
        /// </summary>
        private IWinstack baseWinstack;
        /// <summary>
        /// Positions for the combination text, indexed by number of distinct reels minus one: index
        /// 0 is used when all winning symbols sit on one reel, index 2 when they span three reels.
        /// </summary>
        private PhantomRect[] pRectArray_WaysRects;
        private PhantomSprite pSprite_AnywayPayCombinationText;

        /// <summary>
        /// Zero-based index into pRectArray_WaysRects for the line last shown; it is only written
        /// in HandleShowWinningLine.
        /// </summary>
        private int currentNumberOfWinningSymbols;

        /// <summary>
        /// bShowAsCash is handed straight to the inner NewWinstack and not used here.
        /// </summary>
        public AnywayPayWinstack(IAnywayPayWinstackAssets winstackAssets, bool bShowAsCash = true)
        {
            // Created before CreateWinstack subscribes the handlers, which read Enabled through
            // this object.
            baseWinstack = new NewWinstack(winstackAssets, bShowAsCash);
            CreateWinstack(winstackAssets);
        }

        #region Setters

        /// <summary>
        /// Write-only pass-throughs; the wrapper keeps no copy of these values.
        /// </summary>
        public IWinstackPaylineSymbolSearch BonusPaylineSymbolSearch { set { this.baseWinstack.BonusPaylineSymbolSearch = value; } }
        public float NonPaylineSymbolFadeTarget { set { this.baseWinstack.NonPaylineSymbolFadeTarget = value; } }
        public float MiniSymbolScale { set { this.baseWinstack.MiniSymbolScale = value; } }
        public float MiniSymbolSpacingFactor { set { this.baseWinstack.MiniSymbolSpacingFactor = value; } }
        public bool AnimateSymbolsInWinstack { set { this.baseWinstack.AnimateSymbolsInWinstack = value; } }
        public bool ShowDecimalsInWinAmount { set { this.baseWinstack.ShowDecimalsInWinAmount = value; } }

        /// <summary>
        /// Enabled is stored only in the inner winstack; both event handlers and Reset here check
        /// it before acting.
        /// </summary>
        public bool Enabled
        {
            get { return this.baseWinstack.Enabled; }
            set { this.baseWinstack.Enabled = value; }
        }
        #endregion


        #region Initialisation

        /// <summary>
        /// Subscribes the handlers and takes the ways rects and the text sprite from the assets;
        /// both fields are read by HandleShowWinningLine.
        /// </summary>
        private void CreateWinstack(IAnywayPayWinstackAssets winstackAssets)
        {
            AddSlotEventListeners();
            pRectArray_WaysRects = winstackAssets.GetWaysRects();
            pSprite_AnywayPayCombinationText = winstackAssets.GetWaysTextSprite();
        }

        #endregion

        #region Slot event listeners

        private void AddSlotEventListeners()
        {
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines);
        }

        /// <summary>
        /// Casts e to SlotEventShowWinningLine, so only that event type may reach this handler, and
        /// reads the line at currentShowingIndex.
        /// </summary>
        private void HandleShowWinningLine(SlotEvent e)
        {
            if (!Enabled)
                return;

            SlotEventShowWinningLine eventShowLine = (SlotEventShowWinningLine)e;
            WinningLineInfo lineInfo = eventShowLine.winningLines.At(eventShowLine.currentShowingIndex);

            // A line counts as scatter either when typed SCATTER or when typed SPECIFIC_SYMBOLS
            // with a scatter winning symbol; scatter and bonus lines get no combination text.
            bool isScatterLine = (lineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && lineInfo.GetWinningHydraSymbol().IsScatterSymbol()) || lineInfo.winningLineType == WinningLineTypes.SCATTER;
            bool isBonusLine = lineInfo.winningLineType == WinningLineTypes.BONUS;

            if (!isScatterLine && !isBonusLine)
            {
                // Example: symbols of interest on reels 0, 1, 1 and 2 give three distinct reels,
                // so the index is 2 and the sprite is centred on the third ways rect.
                currentNumberOfWinningSymbols = GetNumberOfMiniSymbolsNeededToDisplay(lineInfo) - 1;
                pSprite_AnywayPayCombinationText.SetFadeLevel(1.0f);
                pSprite_AnywayPayCombinationText.SetMidPosition(pRectArray_WaysRects[currentNumberOfWinningSymbols].Center());

                // More than one unique payline gets a "y" suffix, so 4 shows "4y"; a count of one
                // or less gets "x", so 1 shows "1x".
                if (lineInfo.iNumberOfUniquePaylines > 1)
                {
                    pSprite_AnywayPayCombinationText.SetText(lineInfo.iNumberOfUniquePaylines.ToString() + "y");
                }
                else
                {
                    pSprite_AnywayPayCombinationText.SetText(lineInfo.iNumberOfUniquePaylines.ToString() + "x");
                }
            }
            else
            {
                pSprite_AnywayPayCombinationText.SetFadeLevel(0.0f);
            }
        }

        /// <summary>
        /// Counts distinct reel values among the line's symbols of interest with a linear search of
        /// a list, so order and repeated symbols on one reel do not change the result; an empty set
        /// returns 0.
        /// </summary>
        private int GetNumberOfMiniSymbolsNeededToDisplay(WinningLineInfo line)
        {
            List<int> uniquelyOccupiedReelIndices = new List<int>();
            var symbolsOfInterest = line.symbolsOfInterest;
            bool occupiedReelIndexAlreadyTracked = false;

            for (int i = 0; i < symbolsOfInterest.Size(); i++)
            {
                occupiedReelIndexAlreadyTracked = false;
                foreach(int occupiedReelIndex in uniquelyOccupiedReelIndices)
                {
                    if (occupiedReelIndex == symbolsOfInterest.At(i).reel)
                    {
                        occupiedReelIndexAlreadyTracked = true;
                        break;
                    }
                }
                if (!occupiedReelIndexAlreadyTracked)
                {
                    uniquelyOccupiedReelIndices.Add(symbolsOfInterest.At(i).reel);
                }
            }
            return uniquelyOccupiedReelIndices.Count;
        }

        /// <summary>
        /// Hides and blanks the text, so a later fade-in of the mini symbols area shows no count
        /// from the previous line.
        /// </summary>
        private void HandleClearWinningLines(SlotEvent e)
        {
            if (!Enabled)
                return;

            pSprite_AnywayPayCombinationText.SetFadeLevel(0.0f);
            pSprite_AnywayPayCombinationText.SetText(string.Empty);
        }

        #endregion

        #region IWinstack methods

        public void Update()
        {
            baseWinstack.Update();
            pSprite_AnywayPayCombinationText.Update();
        }

        public void Draw()
        {
            baseWinstack.Draw();
            pSprite_AnywayPayCombinationText.Draw();
        }

        public void AddScaleOverrideForSymbolIndex(int iSymbolIndex, float fScaleOverride)
        {
            baseWinstack.AddScaleOverrideForSymbolIndex(iSymbolIndex, fScaleOverride);
        }

        public void AddBonusDisplayTextForBonusID(int iBonusId, string sBonusDisplayText)
        {
            baseWinstack.AddBonusDisplayTextForBonusID(iBonusId, sBonusDisplayText);
        }

        public void AddNonWinningSymbolFadeTargetForPaylineIndex(int iPaylineIndex, float fTarget)
        {
            baseWinstack.AddNonWinningSymbolFadeTargetForPaylineIndex(iPaylineIndex, fTarget);
        }

        public void AddSymbolUsesAECompForMiniSymbol(int iSymbolID, bool bUseAEComp = true)
        {
            baseWinstack.AddSymbolUsesAECompForMiniSymbol(iSymbolID, bUseAEComp);
        }

        public void AddSpriteReplacementForMiniSymbol(int iSymbolID, PhantomSprite pSprite)
        {
            baseWinstack.AddSpriteReplacementForMiniSymbol(iSymbolID, pSprite);
        }

        public void AddSpacingFactorOverrideForSymbolIndex(int iSymbolID, float fSpaceFactor)
        {
            baseWinstack.AddSpacingFactorOverrideForSymbolIndex(iSymbolID, fSpaceFactor);
        }

        /// <summary>
        /// While disabled the inner winstack is not reset; the combination text is not touched in
        /// either case.
        /// </summary>
        public void Reset(bool bFadeInLogo = true)
        {
            if (!Enabled)
                return;

            baseWinstack.Reset(bFadeInLogo);
        }

        /// <summary>
        /// Going through FadeMiniSymbolsArea makes the combination text fade together with the mini
        /// symbols area.
        /// </summary>
        public void Fade(bool bFadeIn, float fFadeDuration = 0.0f)
        {
            baseWinstack.Fade(bFadeIn, fFadeDuration);

            FadeMiniSymbolsArea(bFadeIn, fFadeDuration);
        }

        /// <summary>
        /// Removing the listeners stops the dispatcher from calling the handlers on this object
        /// after it is destroyed.
        /// </summary>
        public void Destroy()
        {
            baseWinstack.Destroy();
            RemoveSlotEventListeners();
        }

        private void RemoveSlotEventListeners()
        {
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines);
        }
        #endregion

        #region Fade Functions

        /// <summary>
        /// Only the inner winstack's grid fades; the combination text keeps its level.
        /// </summary>
        public void FadeGridArea(bool bFadeIn, float fFadeDuration = 0.0f)
        {
            baseWinstack.FadeGridArea(bFadeIn, fFadeDuration);
        }

        /// <summary>
        /// Queues a fade from the sprite's current level to 1 or 0 starting at the present time, so
        /// a fade started part-way continues from where the text is rather than jumping to an end
        /// level.
        /// </summary>
        public void FadeMiniSymbolsArea(bool bFadeIn, float fFadeDuration = 0.0f)
        {
            baseWinstack.FadeMiniSymbolsArea(bFadeIn, fFadeDuration);

            float fMSTime = PhantomUtil.PhantomGetTimeMS();
            float fFadeTarget = bFadeIn ? 1.0f : 0.0f;
            pSprite_AnywayPayCombinationText.QueueFade(fMSTime, pSprite_AnywayPayCombinationText.GetFadeLevel(), fFadeTarget, fFadeDuration);
        }

        public void FadePayText(bool bFadeIn, float fFadeDuration = 0.0f)
        {
            baseWinstack.FadePayText(bFadeIn, fFadeDuration);
        }

        public void FadeLogo(bool bFadeIn, float fFadeDuration = 0.0f)
        {
            baseWinstack.FadeLogo(bFadeIn, fFadeDuration);
        }

        public void FadePanel(bool bFadeIn, float fFadeDuration = 0.0f)
        {
            baseWinstack.FadePanel(bFadeIn, fFadeDuration);
        }

        #endregion
    }
}
