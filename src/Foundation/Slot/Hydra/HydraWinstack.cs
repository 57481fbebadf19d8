/*
 * Renders a summary panel for one winning payline at a time in a slot game. The panel has a small
 * grid that mirrors the reels with the payline's cells tinted, a row of winning symbols drawn as
 * sprites or as font text, a short caption, line-type extras such as a ways count, and a formatted
 * pay amount. Setup runs once through the constructor and the Init methods. Each spin, the caller
 * registers paylines with AddPaylineInformationForPaylineIndex or its anyway-pay variant, then
 * calls SetPaylineToDisplay or SetBonusToDisplay for each line shown. Every display call first
 * fades and clears everything through the Reset methods, then fades in only the parts that line
 * needs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// Update, Draw, ResetGridGraphics and ResetPaysArea use pSprite_MiniReelText,
    /// pSprite_WinstackPays and pSprite_PayText, which stay null until InitGrid or
    /// InitGridWithPhantomFont and one of the pays-area Init methods have run. Those Init calls
    /// must come before the first Update, Draw, reset or display call.
    /// </summary>
    public class HydraWinstack
    {
        protected PhantomSprite pSprite_GridBackground = null;
        protected PhantomSprite pSprite_WinstackPays = null;
        protected PhantomSprite pSprite_PayText = null;
        protected PhantomSprite pSprite_MiniReelText = null;
        protected PhantomSprite pSprite_FeaturePaysText = null;
        /// <summary>
        /// Caption anchor: SetMiniReelText and SetMiniReelTextWithString place the caption at this
        /// rect's centre plus the offset stored for the frame being shown.
        /// </summary>
        protected PhantomRect pRect_MiniReelTextCoords;
        protected PhantomRect pRect_MiniReelLineTextCoord;
        protected PhantomSprite pSprite_LineIndexText = null;
        /// <summary>
        /// These three frame numbers serve two purposes: as tile frames for a tilemap caption, and
        /// as indices into pList_MiniReelTextScales and pList_MiniReelTextOffsets.
        /// SetupGridForPayline also compares against them to choose the string caption.
        /// </summary>
        protected int iBonusMiniTextFrame = 0;
        protected int iLineMiniTextFrame = 0;
        protected int iScatterPayMiniReelTextFrame = 0;
        protected float fGridCellGlobalScale = 1.0f;
        /// <summary>
        /// Set only by InitGridWithPhantomFont; it makes SetupGridForPayline show text captions
        /// instead of switching tilemap frames.
        /// </summary>
        protected bool bIsMiniReelTextString = false;
        /// <summary>
        /// Set by SetWinningSymbolsFontSprite; it switches CreateSymbolSpritesForPayline from
        /// building one sprite per symbol to writing one text string.
        /// </summary>
        protected bool bIsWinningSymbolsTextString = false;
        protected PhantomRect pRect_LinePayCountCoord;
        protected PhantomSprite pSprite_AnywayPayCombinationText = null;
        /// <summary>
        /// Chooses between GetReelSpecificSymbolText and GetSymbolText when the winning symbols are
        /// shown as text.
        /// </summary>
        protected bool bTextIsReelSpecific = false;

        /// <summary>
        /// One rect per reel. InitGrid reads entries 0 and 1 to derive the gap between columns, so
        /// at least two reels are required.
        /// </summary>
        protected PhantomArrayList<PhantomRect> pRects_GridReelCoords = new PhantomArrayList<PhantomRect>();
        /// <summary>
        /// Indexed [reel][row], each reel holding iNumRows + 1 cells. The background and foreground
        /// lists are built in step, so the same indices address matching cells.
        /// </summary>
        protected PhantomArrayList<PhantomArrayList<PhantomSprite>> pSprites_GridCellsBG = new PhantomArrayList<PhantomArrayList<PhantomSprite>>();
        protected PhantomArrayList<PhantomArrayList<PhantomSprite>> pSprites_GridCells = new PhantomArrayList<PhantomArrayList<PhantomSprite>>();
        /// <summary>
        /// Keyed by payline index and filled once per spin; membership here is what
        /// IsPaylineIndexValidPayline tests, and ResetForNewSpin empties it.
        /// </summary>
        protected Dictionary<int, PhantomArrayList<SlotSymbolPosition>> pDict_PaylineSymbolPositions = new Dictionary<int, PhantomArrayList<SlotSymbolPosition>>();
        protected PhantomArrayList<PhantomRect> pRects_WinningSymbolCoords = new PhantomArrayList<PhantomRect>();
        protected Dictionary<int, AnimatingComposition> pDict_SymbolTileMaps = new Dictionary<int, AnimatingComposition>();
        /// <summary>
        /// Keys are the symbol index's digits followed by the reel number, for example symbol 7 on
        /// reel 2 is "72".
        /// </summary>
        protected Dictionary<string, string> pDict_SymbolStrings = new Dictionary<string, string>();
        protected Dictionary<int, PhantomArrayList<int>> pDict_PaylineSymbolIndices = new Dictionary<int, PhantomArrayList<int>>();
        /// <summary>
        /// Line-type code per payline index, read by SetupLineTypeComponents: 3 for anyway pays, 0
        /// for line pays, 1 for nothing extra.
        /// </summary>
        protected Dictionary<int, int> pDict_PaylineTypes = new Dictionary<int, int>();
        protected Dictionary<int, int> pDict_AnywayPayCombinationCount = new Dictionary<int, int>();

        /// <summary>
        /// Rebuilt for every displayed payline; ResetWinningLineGraphics empties it so the previous
        /// line's symbols stop drawing.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_WinningSymbolSprites = new PhantomArrayList<PhantomSprite>();
        protected PhantomSprite pSprite_WinningSymbols = new PhantomSprite();
        protected bool bIsVisible = false;
        protected float fWinningSymbolScale = 0.0f;
        protected long i64BetPerLine = 0;
        /// <summary>
        /// Set by SetBonusToDisplay so that ResetForClearWinningLines leaves the bonus view in
        /// place until ResetForNewSpin clears the flag.
        /// </summary>
        protected bool bIsGuardingAgainstReset = false;

        protected WinningLineInfo currentPayline = null;
        /// <summary>
        /// Indexed by caption frame number; InitScaleAndOffsetArrays seeds three entries, so frames
        /// 0 to 2 have a scale and offset.
        /// </summary>
        protected PhantomArrayList<float> pList_MiniReelTextScales = new PhantomArrayList<float>();
        protected PhantomArrayList<PhantomPoint> pList_MiniReelTextOffsets = new PhantomArrayList<PhantomPoint>();
        protected bool bDoesGameHaveBonusGuaranteeAsset = false;
        protected bool bShouldBonusGuaranteeAppear = false;
        protected PhantomSprite pSprite_BonusGuarantee = null;
        /// <summary>
        /// Passed through to the number formatter in GetStringForPay.
        /// </summary>
        protected bool _bShowAsCash = true;

        public HydraWinstack(PhantomTexture backgroundTexture, PhantomRect backgroundCoord, float cellScaleFactor, bool bShowAsCash = true)
        {
            // The background sprite is built here, so DrawGridBackground and ResetGridGraphics can
            // use it as soon as the object exists.
            pSprite_GridBackground = new PhantomSprite(backgroundTexture);
            pSprite_GridBackground.SetMidPosition(backgroundCoord.Center());
            // Seeds the three scale and offset slots; SetScaleAndOffsetForMiniReelText only
            // overwrites existing slots, so this must happen first.
            InitScaleAndOffsetArrays();
            // A blank line-index sprite, so Update, Draw and the resets can use it even when
            // InitLineText is never called.
            pSprite_LineIndexText = new PhantomSprite();
            // Multiplied into every cell's scale inside InitGrid, so it must be set before
            // InitGrid runs, as it is here.
            fGridCellGlobalScale = cellScaleFactor;
            _bShowAsCash = bShowAsCash;
        }

        /// <summary>
        /// Returns the x and y scale that stretches the cell texture to the symbol rect; for
        /// example, an 80x80 rect over a 40x40 texture gives (2, 2).
        /// </summary>
        protected PhantomPoint GetScalarForGridCells(PhantomTexture gridCellTexture, PhantomRect gridCellDimensionRect)
        {
            return new PhantomPoint(gridCellDimensionRect.w / gridCellTexture.GetWidth(), gridCellDimensionRect.h / gridCellTexture.GetHeight());
        }

        /// <summary>
        /// The x coordinate is the centre of the reel column. Row 0 sits half a cell above
        /// gridReelRect.y, and each further row moves by one cell height plus the spacer. For
        /// example, with y 50, cell height 80 and spacer 10, row 0 is at 10 and row 1 at 100.
        /// </summary>
        protected PhantomPoint GetGridCellMidPosition(PhantomRect gridReelRect, PhantomRect gridCellRect, int row, float fSpacer)
        {
            return new PhantomPoint(gridReelRect.x + (gridReelRect.w / 2.0f), gridReelRect.y - (gridCellRect.h / 2.0f) + ((fSpacer + gridCellRect.h) * row));
        }

        /// <summary>
        /// Builds the grid cell sprites and the caption sprite from a tilemap.
        /// InitGridWithPhantomFont does the same with a font caption and marks captions as strings.
        /// </summary>
        public virtual void InitGrid(PhantomTexture gridCellTexture, PhantomRect symbolDimensionsRect, PhantomArrayList<PhantomRect> gridReelCoordRects, int iNumRows, PhantomTileMap miniReelTextTilemap, float fMiniTextScale, PhantomRect miniReelTextCoords, int bonusFrame, int lineFrame, int scatterFrame)
        {
            PhantomPoint gridCellScalar;

            gridCellScalar = GetScalarForGridCells(gridCellTexture, symbolDimensionsRect);
            iBonusMiniTextFrame = bonusFrame;
            iScatterPayMiniReelTextFrame = scatterFrame;
            iLineMiniTextFrame = lineFrame;
            pRects_GridReelCoords = gridReelCoordRects;
            // Gap between columns: reel 0 at x 100, reel 1 at x 190 and symbol width 80 give a
            // spacer of 10, used as the vertical gap between rows too.
            float fSpacer = pRects_GridReelCoords[1].x - pRects_GridReelCoords[0].x - symbolDimensionsRect.w;
            gridCellScalar.x *= fGridCellGlobalScale;
            gridCellScalar.y *= fGridCellGlobalScale;
            pRect_MiniReelTextCoords = miniReelTextCoords;
            pSprite_MiniReelText = new PhantomSprite();
            // With no tilemap the caption sprite stays blank, yet it is still scaled and
            // positioned so later calls on it work.
            if (miniReelTextTilemap != null)
            {
                pSprite_MiniReelText.CreateFromTileMap(miniReelTextTilemap);
            }
            // This initial scale lasts only until a caption is shown; SetMiniReelText then applies
            // the per-frame scale, which defaults to 1.0.
            pSprite_MiniReelText.SetXScale(fMiniTextScale);
            pSprite_MiniReelText.SetYScale(fMiniTextScale);
            pSprite_MiniReelText.SetMidPosition(miniReelTextCoords.Center());
            for (int i = 0; i < pRects_GridReelCoords.Size(); i++)
            {
                pSprites_GridCells.Add(new PhantomArrayList<PhantomSprite>());
                pSprites_GridCellsBG.Add(new PhantomArrayList<PhantomSprite>());
                // Builds one cell more than iNumRows per reel; DrawWinstackGrid starts drawing at
                // row index 1.
                for (int j = 0; j < iNumRows + 1; j++)
                {
                    PhantomPoint gridCellPosition = GetGridCellMidPosition(pRects_GridReelCoords[i], symbolDimensionsRect, j, fSpacer);
                    PhantomSprite psprite_GridCell = new PhantomSprite(gridCellTexture);
                    psprite_GridCell.SetMidPosition(gridCellPosition);
                    psprite_GridCell.SetXScale(gridCellScalar.x);
                    psprite_GridCell.SetYScale(gridCellScalar.y);
                    pSprites_GridCells[i].Add(psprite_GridCell);

                    // The background cell uses the same texture and placement as the foreground
                    // cell; it is only faded and reset to white, never tinted.
                    PhantomSprite psprite_GridCellBackground = new PhantomSprite(gridCellTexture);
                    psprite_GridCellBackground.SetMidPosition(gridCellPosition);
                    psprite_GridCellBackground.SetXScale(gridCellScalar.x);
                    psprite_GridCellBackground.SetYScale(gridCellScalar.y);
                    pSprites_GridCellsBG[i].Add(psprite_GridCellBackground);
                }
            }
        }

        public virtual void InitGridWithPhantomFont(PhantomTexture gridCellTexture, PhantomRect symbolDimensionsRect, PhantomArrayList<PhantomRect> gridReelCoordRects, int iNumRows, PhantomFont pFont_MiniReelText, float fMiniTextScale, PhantomRect miniReelTextCoords, int bonusFrame, int lineFrame, int scatterFrame)
        {
            PhantomPoint gridCellScalar;

            gridCellScalar = GetScalarForGridCells(gridCellTexture, symbolDimensionsRect);
            iBonusMiniTextFrame = bonusFrame;
            iScatterPayMiniReelTextFrame = scatterFrame;
            iLineMiniTextFrame = lineFrame;
            pRects_GridReelCoords = gridReelCoordRects;
            float fSpacer = pRects_GridReelCoords[1].x - pRects_GridReelCoords[0].x - symbolDimensionsRect.w;
            gridCellScalar.x *= fGridCellGlobalScale;
            gridCellScalar.y *= fGridCellGlobalScale;
            pRect_MiniReelTextCoords = miniReelTextCoords;
            pSprite_MiniReelText = new PhantomSprite();
            // Starts the caption as empty text so later SetText calls have a font to render with.
            pSprite_MiniReelText.CreateFromText(string.Empty, pFont_MiniReelText);
            pSprite_MiniReelText.SetXScale(fMiniTextScale);
            pSprite_MiniReelText.SetYScale(fMiniTextScale);
            pSprite_MiniReelText.SetMidPosition(miniReelTextCoords.Center());
            // From here on, SetupGridForPayline writes "BONUS!", "SCATTER PAY" or "LINE n" instead
            // of selecting a tile frame.
            bIsMiniReelTextString = true;
            for (int i = 0; i < pRects_GridReelCoords.Size(); i++)
            {
                pSprites_GridCells.Add(new PhantomArrayList<PhantomSprite>());
                pSprites_GridCellsBG.Add(new PhantomArrayList<PhantomSprite>());
                for (int j = 0; j < iNumRows + 1; j++)
                {
                    PhantomPoint gridCellPosition = GetGridCellMidPosition(pRects_GridReelCoords[i], symbolDimensionsRect, j, fSpacer);
                    PhantomSprite psprite_GridCell = new PhantomSprite(gridCellTexture);
                    psprite_GridCell.SetMidPosition(gridCellPosition);
                    psprite_GridCell.SetXScale(gridCellScalar.x);
                    psprite_GridCell.SetYScale(gridCellScalar.y);
                    pSprites_GridCells[i].Add(psprite_GridCell);

                    PhantomSprite psprite_GridCellBackground = new PhantomSprite(gridCellTexture);
                    psprite_GridCellBackground.SetMidPosition(gridCellPosition);
                    psprite_GridCellBackground.SetXScale(gridCellScalar.x);
                    psprite_GridCellBackground.SetYScale(gridCellScalar.y);
                    pSprites_GridCellsBG[i].Add(psprite_GridCellBackground);
                }
            }
        }

        public void InitAnywayPayComponents(PhantomFont combinationCountFont, float fCombinationCountScale, PhantomTexture singleCombinationTexture, PhantomTexture multiCombinationTexture)
        {
            // Empty text until SetupAnywayPayComponentsForPayline writes the ways count; this
            // sprite must exist before an anyway-pay line (type 3) is displayed.
            pSprite_AnywayPayCombinationText = new PhantomSprite(string.Empty, combinationCountFont);
            pSprite_AnywayPayCombinationText.SetScale(fCombinationCountScale);
        }

        public void InitFeaturePaysComponents(PhantomFont featurePaysFont, PhantomRect featurePaysCoords, float featurePaysScale, string sFeaturePayText)
        {
            // Shown only when a displayed payline yields no symbol sprites;
            // ResetWinningLineGraphics fades it out again.
            pSprite_FeaturePaysText = new PhantomSprite(sFeaturePayText, featurePaysFont);
            pSprite_FeaturePaysText.SetMidPosition(featurePaysCoords.Center());
            pSprite_FeaturePaysText.SetScale(featurePaysScale);
        }

        public void InitBonusGuaranteeComponents(PhantomTexture bonusGuaranteeTexture, PhantomRect bonusGuaranteeCoords, float fBonusGuaranteeScale)
        {
            // This flag makes ResetPaysArea, DrawPays and CreateSymbolSpritesForPayline handle the
            // bonus guarantee sprite.
            bDoesGameHaveBonusGuaranteeAsset = true;
            pSprite_BonusGuarantee = new PhantomSprite(bonusGuaranteeTexture);
            pSprite_BonusGuarantee.SetMidPosition(bonusGuaranteeCoords.Center());
            pSprite_BonusGuarantee.SetScale(fBonusGuaranteeScale);
        }

        public void SetBonusGuaranteeShouldAppear(bool bShouldAppear)
        {
            // Takes effect on the next CreateSymbolSpritesForPayline call, which is where the
            // guarantee sprite is faded in or out.
            bShouldBonusGuaranteeAppear = bShouldAppear;
        }

        public virtual void InitWinningSymbolArea(PhantomArrayList<PhantomRect> winningSymbolCoords, float winningSymbolScale, PhantomRect lineCountCoords = default(PhantomRect), PhantomRect lineTextCoords = default(PhantomRect))
        {
            // The number of rects limits how many winning symbols are shown; with an empty list,
            // every payline counts as a free-spins payout in IsPaylineFreeSpinsPayout.
            pRects_WinningSymbolCoords = winningSymbolCoords;
            fWinningSymbolScale = winningSymbolScale;
            // Where SetupAnywayPayComponentsForPayline centres the ways count text.
            pRect_LinePayCountCoord = lineCountCoords;
        }

        public void InitLineText(PhantomFont lineTextFont, PhantomRect lineTextCoords, float lineTextScale)
        {
            pRect_MiniReelLineTextCoord = lineTextCoords;
            pSprite_LineIndexText = new PhantomSprite();
            // Without a font the sprite stays blank but is still placed and scaled.
            if (lineTextFont != null)
            {
                pSprite_LineIndexText.CreateFromText(string.Empty, lineTextFont);
            }
            pSprite_LineIndexText.SetMidPosition(pRect_MiniReelLineTextCoord.Center());
            // Constrains the line number text to the width of its rect.
            pSprite_LineIndexText.SetDrawWithinWidth(lineTextCoords.w);
            pSprite_LineIndexText.SetScale(lineTextScale);
        }

        public virtual void InitPaysArea(PhantomFont payFont, PhantomRect payFontCoords, float fontScale, PhantomTexture paysTexture, PhantomRect paysTextureCoords)
        {
            // Textured "pays" label; ResetPaysArea and SetupPaysArea fade it out and in around
            // each payline.
            pSprite_WinstackPays = new PhantomSprite(paysTexture);
            pSprite_WinstackPays.SetMidPosition(paysTextureCoords.Center());
            pSprite_PayText = new PhantomSprite();
            if (payFont != null)
            {
                pSprite_PayText.CreateFromText(string.Empty, payFont);
            }
            pSprite_PayText.SetMidPosition(payFontCoords.Center());
            pSprite_PayText.SetScale(fontScale);
            pSprite_PayText.SetDrawWithinWidth(payFontCoords.w);
        }

        public virtual void InitPaysAreaForFonts(PhantomFont payFont, PhantomRect payFontCoords, float fontScale, PhantomFont payTextFont, PhantomRect paysTextureCoords)
        {
            // The font-based alternative writes the label as the text "Pays" rather than using a
            // texture.
            pSprite_WinstackPays = new PhantomSprite("Pays", payTextFont);
            pSprite_WinstackPays.SetMidPosition(paysTextureCoords.Center());
            pSprite_PayText = new PhantomSprite(string.Empty, payFont);
            pSprite_PayText.SetMidPosition(payFontCoords.Center());
            pSprite_PayText.SetScale(fontScale);
            pSprite_PayText.SetDrawWithinWidth(payFontCoords.w);
        }

        protected virtual void ResetPaysArea()
        {
            // Fades the label and empties the amount; the bonus guarantee sprite is faded only
            // when InitBonusGuaranteeComponents has run.
            pSprite_WinstackPays.SetFadeLevel(0.0f);
            pSprite_PayText.SetText(string.Empty);
            if (bDoesGameHaveBonusGuaranteeAsset)
            {
                pSprite_BonusGuarantee.SetFadeLevel(0.0f);
            }
        }

        public virtual void SetupPaysArea(string sCreditsWon)
        {
            // Leaves the bonus guarantee alone; CreateSymbolSpritesForPayline decides its fade.
            pSprite_WinstackPays.SetFadeLevel(1.0f);
            pSprite_PayText.SetText(sCreditsWon);
        }

        public void SetVisibility(bool isVisible)
        {
            // Checked at the top of Draw; until this is set to true, nothing is drawn.
            bIsVisible = isVisible;
        }

        public void SetUsesReelSpecificText(bool isReelSpecific)
        {
            bTextIsReelSpecific = isReelSpecific;
        }

        public void SetWinstackAnimatingTilemapForSymbol(int iSymbolIndex, AnimatingComposition pTileMap, int iTileIndex)
        {
            // Replaces any earlier composition registered for the same symbol index.
            if (pDict_SymbolTileMaps.ContainsKey(iSymbolIndex))
            {
                pDict_SymbolTileMaps.Remove(iSymbolIndex);
            }
            pDict_SymbolTileMaps.Add(iSymbolIndex, pTileMap);
        }

        public void SetWinstackStringForSymbol(int iSymbolIndex, string sInput, int iTileIndex = 0)
        {
            // Writes the same string for reels 0 to 4, keys "<index>0" to "<index>4", so both
            // GetSymbolText (reel 0 key) and GetReelSpecificSymbolText find it.
            int i = 0;
            for (i = 0; i < 5; i++)
            {
                if (!pDict_SymbolStrings.ContainsKey(iSymbolIndex.ToString() + i.ToString()))
                {
                    pDict_SymbolStrings.Add(iSymbolIndex.ToString() + i.ToString(), sInput);
                }
                else
                {
                    pDict_SymbolStrings[iSymbolIndex.ToString() + i.ToString()] = sInput;
                }
            }
        }

        public void SetReelSpecificWinstackStringForSymbol(int iSymbolIndex, string sInput, int iTileIndex, int iReel)
        {
            // Overrides the entry for one reel only. The indexer adds the key when it is absent,
            // so this can also register reels outside 0 to 4.
            pDict_SymbolStrings[iSymbolIndex.ToString() + iReel.ToString()] = sInput;
        }

        public void SetWinningSymbolsFontSprite(PhantomRect pRect_WinningSymbols, PhantomFont pFont_WinningSymbols)
        {
            // Turns on text mode for winning symbols; CreateSymbolSpritesForPayline then writes
            // into this sprite instead of building symbol sprites.
            pSprite_WinningSymbols.CreateFromText(string.Empty, pFont_WinningSymbols);
            pSprite_WinningSymbols.SetMidPosition(pRect_WinningSymbols.Center());
            bIsWinningSymbolsTextString = true;
        }

        public void AddPaylineInformationForAnywayPaylineIndex(int iPaylineIndex, PhantomArrayList<SlotSymbolPosition> symbolPositions, WinningLineInfo payline, int iPaylineLength, long iBetPerLine, int iCombinationCount)
        {
            // Registers the line as type 3, which SetupLineTypeComponents maps to the ways count
            // display. A second add of the same index within a spin throws on one of the Add
            // calls.
            AddPaylineInformationForPaylineIndex(3, iPaylineIndex, symbolPositions, payline, iPaylineLength, iBetPerLine);
            pDict_AnywayPayCombinationCount.Add(iPaylineIndex, iCombinationCount);
        }

        public virtual void SetBetPerLineForLines(long lBetPerLineInput)
        {
            // Only affects formatting in GetStringForPay; each
            // AddPaylineInformationForPaylineIndex call also overwrites this value.
            i64BetPerLine = lBetPerLineInput;
        }

        public virtual string GetStringForPay(long creditsWon)
        {
            // Passes whether the bet per line is at least 100 as one formatting flag, plus the
            // cash or credits choice from the constructor.
            return HydraUtil.GetFormattedNumberStringFromPennies(creditsWon, true, (i64BetPerLine >= 100), false, 1, _bShowAsCash);
        }

        /// <summary>
        /// Each payline index can be added once per spin, because Dictionary.Add throws on a repeat
        /// until ResetForNewSpin clears it. Only NORMAL and SPECIFIC_SYMBOLS lines get symbol
        /// indices, and SetPaylineToDisplay uses those when they were stored for the index.
        /// </summary>
        public void AddPaylineInformationForPaylineIndex(int iPaylineType, int iPaylineIndex, PhantomArrayList<SlotSymbolPosition> symbolPositions, WinningLineInfo payline, int iPaylineLength, long iBetPerLine)
        {
            // Stored before the dictionary Adds, so a repeated index that throws still leaves this
            // value updated.
            i64BetPerLine = iBetPerLine;
            pDict_PaylineSymbolPositions.Add(iPaylineIndex, symbolPositions);
            pDict_PaylineTypes.Add(iPaylineIndex, iPaylineType);
            // A specific-symbols win repeats its single winning symbol iPaylineLength times; for
            // example, length 3 and symbol 5 store [5, 5, 5].
            if (payline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
            {
                PhantomArrayList<int> paylineSymbolIndices = new PhantomArrayList<int>();
                for (int i = 0; i < iPaylineLength; i++)
                {
                    paylineSymbolIndices.Add(payline.GetWinningHydraSymbol().GetIndex());
                }
                pDict_PaylineSymbolIndices.Add(iPaylineIndex, paylineSymbolIndices);
            }
            else if (payline.winningLineType == WinningLineTypes.NORMAL)
            {
                PhantomArrayList<int> paylineSymbolIndices = new PhantomArrayList<int>();
                PhantomArrayList<HydraSymbol> winningSymbols = payline.GetSymbolsInPayline();
                // Copies the first iPaylineLength symbols of the line, so the payline must hold at
                // least that many symbols.
                for (int i = 0; i < iPaylineLength; i++)
                {
                    paylineSymbolIndices.Add(winningSymbols[i].GetIndex());
                }
                pDict_PaylineSymbolIndices.Add(iPaylineIndex, paylineSymbolIndices);
            }
        }

        public void Update()
        {
            // Only these three sprites are updated here; grid cells, symbols and pays sprites are
            // updated inside their Draw helpers.
            pSprite_GridBackground.Update();
            pSprite_MiniReelText.Update();
            pSprite_LineIndexText.Update();
        }

        public void Draw()
        {
            if (!bIsVisible)
            {
                return;
            }
            // Draw order runs back to front: background, grid and captions, winning symbols, ways
            // count, then pays, so later items cover earlier ones.
            DrawGridBackground();
            DrawWinstackGrid();
            DrawWinningSymbols();
            DrawLineTypeComponents();
            DrawPays();
        }

        protected virtual void DrawGridBackground()
        {
            pSprite_GridBackground.Draw();
        }

        protected virtual void DrawWinstackGrid()
        {
            for (int i = 0; i < pSprites_GridCellsBG.Size(); i++)
            {
                // Starts at row 1, so the extra row 0 built in InitGrid is never drawn, although
                // it is still faded and tinted.
                for (int j = 1; j < pSprites_GridCellsBG[i].Size(); j++)
                {
                    pSprites_GridCellsBG[i][j].Update();
                    pSprites_GridCellsBG[i][j].Draw();
                }
            }
            for (int i = 0; i < pSprites_GridCells.Size(); i++)
            {
                for (int j = 1; j < pSprites_GridCells[i].Size(); j++)
                {
                    pSprites_GridCells[i][j].Update();
                    pSprites_GridCells[i][j].Draw();
                }
            }
            // Captions draw after the cells so they sit on top of the grid.
            pSprite_MiniReelText.Draw();
            pSprite_LineIndexText.Draw();
        }

        protected virtual void DrawWinningSymbols()
        {
            for (int i = 0; i < pList_WinningSymbolSprites.Size(); i++)
            {
                pList_WinningSymbolSprites[i].Update();
                pList_WinningSymbolSprites[i].Draw();
            }
            // In sprite mode this text is empty after ResetWinningLineGraphics, so drawing it
            // shows nothing.
            pSprite_WinningSymbols.Update();
            pSprite_WinningSymbols.Draw();
            if (pSprite_FeaturePaysText != null)
            {
                pSprite_FeaturePaysText.Update();
                pSprite_FeaturePaysText.Draw();
            }
        }

        protected virtual void DrawPays()
        {
            pSprite_WinstackPays.Update();
            pSprite_WinstackPays.Draw();
            pSprite_PayText.Update();
            pSprite_PayText.Draw();
            if (bDoesGameHaveBonusGuaranteeAsset)
            {
                pSprite_BonusGuarantee.Update();
                pSprite_BonusGuarantee.Draw();
            }
        }

        protected void DrawLineTypeComponents()
        {
            // Anyway pays are currently the only line-type extra drawn here; line numbers draw
            // with the grid.
            DrawAnywayPayComponents();
        }

        protected void DrawAnywayPayComponents()
        {
            if (pSprite_AnywayPayCombinationText != null)
            {
                pSprite_AnywayPayCombinationText.Update();
                pSprite_AnywayPayCombinationText.Draw();
            }
        }

        public void SetBonusToDisplay(WinningLineInfo bonusPayline)
        {
            // All four resets run before setup, so nothing from the previous line remains. The
            // pays area stays faded with empty text, and no symbol sprites are built for a bonus.
            ResetGridGraphics();
            ResetWinningLineGraphics();
            ResetLineTypeComponents();
            ResetPaysArea();
            // Blocks ResetForClearWinningLines from wiping this view until ResetForNewSpin runs.
            bIsGuardingAgainstReset = true;
            // Must be set before SetupGridForPayline, which reads currentPayline to decide which
            // cells belong to the line.
            currentPayline = bonusPayline;
            SetupGridForPayline(bonusPayline.payboxColor, bonusPayline.symbolsOfInterest, iBonusMiniTextFrame);
        }

        public virtual void SetPaylineToDisplay(WinningLineInfo payline)
        {
            currentPayline = payline;
            int iPaylineIndex = currentPayline.paylineIndex;
            PhantomColor tempColor = currentPayline.payboxColor;
            ResetGridGraphics();
            ResetWinningLineGraphics();
            ResetLineTypeComponents();
            ResetPaysArea();
            // A registered index uses its stored positions, symbol indices and line type. Index -1
            // uses the line's own symbolsOfInterest. Any other unregistered index gets only the
            // pays area.
            if (IsPaylineIndexValidPayline(iPaylineIndex) && iPaylineIndex != -1)
            {
                SetupGridForPayline(tempColor, pDict_PaylineSymbolPositions[iPaylineIndex], iLineMiniTextFrame);
                // Prefers indices stored at registration; when none were stored (lines other than
                // NORMAL and SPECIFIC_SYMBOLS), it falls back to the line's own symbols.
                CreateSymbolSpritesForPayline(pDict_PaylineSymbolIndices.ContainsKey(iPaylineIndex) ? pDict_PaylineSymbolIndices[iPaylineIndex] : GetSymbolIndicesFromPayline(payline));
                SetupLineTypeComponents(pDict_PaylineTypes[iPaylineIndex], iPaylineIndex);
            }
            else if (iPaylineIndex == -1)
            {
                // Only BONUS and SPECIFIC_SYMBOLS get a grid and caption here; other -1 lines
                // still get symbols and pays.
                if (currentPayline.winningLineType == WinningLineTypes.BONUS)
                {
                    SetupGridForPayline(tempColor, currentPayline.symbolsOfInterest, iBonusMiniTextFrame);
                }
                else if (currentPayline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                {
                    SetupGridForPayline(tempColor, currentPayline.symbolsOfInterest, iScatterPayMiniReelTextFrame);
                }
                CreateSymbolSpritesForPayline(GetSymbolIndicesFromPayline(payline));
            }
            // Runs on every path, so the pay amount and label always appear for a displayed
            // payline.
            SetupPaysArea(GetStringForPay(currentPayline.creditsWon));
        }

        protected virtual PhantomArrayList<int> GetSymbolIndicesFromPayline(WinningLineInfo payline)
        {
            PhantomArrayList<int> symbolIndicesInPayline = new PhantomArrayList<int>();
            PhantomArrayList<HydraSymbol> symbolsInPayline = payline.GetSymbolsInPayline();
            // A null symbol list yields an empty result, which CreateSymbolSpritesForPayline
            // treats as a featureless payout.
            if (symbolsInPayline != null)
            {
                for (int i = 0; i < symbolsInPayline.Size(); i++)
                {
                    symbolIndicesInPayline.Add(symbolsInPayline[i].GetIndex());
                }
            }
            return symbolIndicesInPayline;
        }

        protected virtual bool IsPaylineFreeSpinsPayout(PhantomArrayList<int> symbolIndicesInPayline)
        {
            // True when either the line has no symbols or no winning-symbol rects were configured;
            // for example, 0 symbols and 5 rects gives true.
            int iSymbolsToCreate = Mathf.Min(symbolIndicesInPayline.Size(), pRects_WinningSymbolCoords.Size());
            if (iSymbolsToCreate == 0)
            {
                return true;
            }
            return false;
        }

        protected virtual void CreateSymbolSpritesForPayline(PhantomArrayList<int> symbolIndicesInPayline)
        {
            // Caps the count at the number of layout rects; for example, 5 symbols and 3 rects
            // build 3 sprites. Text mode ignores this cap and writes every symbol.
            int iSymbolsToCreate = Mathf.Min(symbolIndicesInPayline.Size(), pRects_WinningSymbolCoords.Size());
            if (!bIsWinningSymbolsTextString)
            {
                for (int i = 0; i < iSymbolsToCreate; i++)
                {
                    int iSymbolIndex = symbolIndicesInPayline[i];
                    PhantomSprite winningSymbolSprite = CreateSymbolSprite(iSymbolIndex);
                    winningSymbolSprite.SetMidPosition(pRects_WinningSymbolCoords[i].Center());
                    winningSymbolSprite.SetScale(fWinningSymbolScale);
                    pList_WinningSymbolSprites.Add(winningSymbolSprite);
                }
            }
            else
            {
                if (bTextIsReelSpecific)
                {
                    // Reel-specific text uses each symbol's position in the list as its reel
                    // number.
                    pSprite_WinningSymbols.SetText(GetReelSpecificSymbolText(symbolIndicesInPayline));
                }
                else
                {
                    pSprite_WinningSymbols.SetText(GetSymbolText(symbolIndicesInPayline));
                }
            }
            // The count is computed in both modes, so an empty symbol list fades in the
            // feature-pays text even in text mode.
            if ((iSymbolsToCreate == 0) && (pSprite_FeaturePaysText != null))
            {
                pSprite_FeaturePaysText.SetFadeLevel(1.0f);
            }
            // Only when the asset exists and the caller asked for it; free-spin payouts show it,
            // other lines explicitly hide it.
            if ((bDoesGameHaveBonusGuaranteeAsset) && (bShouldBonusGuaranteeAppear))
            {
                if (IsPaylineFreeSpinsPayout(symbolIndicesInPayline))
                {
                    pSprite_BonusGuarantee.SetFadeLevel(1.0f);
                }
                else
                {
                    pSprite_BonusGuarantee.SetFadeLevel(0.0f);
                }
            }
        }

        protected string GetSymbolText(PhantomArrayList<int> symbolIndicesInPayline)
        {
            string sText = string.Empty;
            for (int i = 0; i < symbolIndicesInPayline.Size(); i++)
            {
                // Looks up the reel 0 key for every symbol; an index never passed to
                // SetWinstackStringForSymbol makes the dictionary indexer throw.
                sText += pDict_SymbolStrings[symbolIndicesInPayline.At(i).ToString() + "0"];
            }
            return sText;
        }

        protected string GetReelSpecificSymbolText(PhantomArrayList<int> symbolIndicesInPayline)
        {
            string sText = string.Empty;
            for (int i = 0; i < symbolIndicesInPayline.Size(); i++)
            {
                // Missing entries are skipped silently; for example, symbols [4, 9] look up "40"
                // and "91".
                if (pDict_SymbolStrings.ContainsKey(symbolIndicesInPayline.At(i) + i.ToString()))
                {
                    sText += pDict_SymbolStrings[symbolIndicesInPayline.At(i) + i.ToString()];
                }
            }
            return sText;
        }

        protected virtual PhantomSprite CreateSymbolSprite(int iSymbolIndex)
        {
            PhantomSprite symbolSprite = new PhantomSprite();
            // An unregistered symbol index yields a blank sprite that still takes a slot and a
            // position.
            if (pDict_SymbolTileMaps.ContainsKey(iSymbolIndex))
            {
                symbolSprite.CreateFromAnimatingComposition(pDict_SymbolTileMaps[iSymbolIndex]);
            }
            return symbolSprite;
        }

        protected virtual bool IsPaylineIndexValidPayline(int iPaylineIndex)
        {
            // Only indices added this spin count; ResetForNewSpin empties the dictionary.
            return pDict_PaylineSymbolPositions.ContainsKey(iPaylineIndex);
        }

        protected virtual void SetupGridForPayline(PhantomColor pColor, PhantomArrayList<SlotSymbolPosition> symbolPositions, int iMiniReelTextFrame)
        {
            // With no positions, every grid part stays faded from the preceding reset, and no
            // caption is set.
            if ((symbolPositions != null) && (symbolPositions.Size() > 0))
            {
                for (int i = 0; i < pSprites_GridCellsBG.Size(); i++)
                {
                    for (int j = 0; j < pSprites_GridCellsBG[i].Size(); j++)
                    {
                        // Fades every cell in before tinting, so the whole grid shows, not just
                        // the line's cells.
                        pSprites_GridCellsBG[i][j].SetFadeLevel(1.0f);
                    }
                }
                for (int i = 0; i < pSprites_GridCells.Size(); i++)
                {
                    for (int j = 0; j < pSprites_GridCells[i].Size(); j++)
                    {
                        pSprites_GridCells[i][j].SetFadeLevel(1.0f);
                    }
                }
                pSprite_GridBackground.SetFadeLevel(1.0f);
                for (int i = 0; i < symbolPositions.Size(); i++)
                {
                    SlotSymbolPosition tempSymbolPosition = symbolPositions[i];
                    // Cells on the line get the full payline colour; the others get the same
                    // colour at alpha 0.25.
                    if (IsSymbolPositionPartOfPayline(tempSymbolPosition, currentPayline))
                    {
                        SetGridCellColor(pColor, tempSymbolPosition.reel, tempSymbolPosition.row);
                    }
                    else
                    {
                        SetFadedGridCellColor(pColor, tempSymbolPosition.reel, tempSymbolPosition.row);
                    }
                }
                if (!bIsMiniReelTextString)
                {
                    SetMiniReelText(iMiniReelTextFrame);
                }
                else
                {
                    // If two frame numbers are equal, the bonus caption wins because it is tested
                    // first.
                    if (iMiniReelTextFrame == iBonusMiniTextFrame)
                    {
                        SetMiniReelTextWithString(iMiniReelTextFrame, "BONUS!");
                    }
                    else if (iMiniReelTextFrame == iScatterPayMiniReelTextFrame)
                    {
                        SetMiniReelTextWithString(iMiniReelTextFrame, "SCATTER PAY");
                    }
                    else
                    {
                        SetMiniReelTextWithString(iMiniReelTextFrame, "LINE " + (currentPayline.paylineIndex + 1).ToString());
                    }
                }
            }
        }

        public virtual void ResetForNewSpin()
        {
            // Clearing all payline dictionaries lets the same indices be added again next spin
            // without Dictionary.Add throwing.
            currentPayline = null;
            bIsGuardingAgainstReset = false;
            pDict_PaylineSymbolPositions.Clear();
            pDict_PaylineSymbolIndices.Clear();
            pDict_PaylineTypes.Clear();
            pDict_AnywayPayCombinationCount.Clear();
            ResetGridGraphics();
            ResetWinningLineGraphics();
            ResetLineTypeComponents();
            ResetPaysArea();
        }

        public void ResetForClearWinningLines()
        {
            // Ignored while a bonus view is guarded; ResetForNewSpin is the only place that clears
            // the guard.
            if (!bIsGuardingAgainstReset)
            {
                ResetForNewSpin();
            }
        }

        protected virtual void ResetGridGraphics()
        {
            // Opaque white removes any payline tint before the cells are faded out.
            PhantomColor colorToReset = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
            for (int i = 0; i < pSprites_GridCellsBG.Size(); i++)
            {
                for (int j = 0; j < pSprites_GridCellsBG[i].Size(); j++)
                {
                    pSprites_GridCellsBG[i][j].SetColor(colorToReset);
                    pSprites_GridCellsBG[i][j].SetFadeLevel(0.0f);
                }
            }
            for (int i = 0; i < pSprites_GridCells.Size(); i++)
            {
                for (int j = 0; j < pSprites_GridCells[i].Size(); j++)
                {
                    pSprites_GridCells[i][j].SetColor(colorToReset);
                    pSprites_GridCells[i][j].SetFadeLevel(0.0f);
                }
            }
            pSprite_GridBackground.SetFadeLevel(0.0f);
            // The line number text is faded with the grid; SetupLinePayComponentsForPayline brings
            // it back for type 0 lines.
            pSprite_MiniReelText.SetFadeLevel(0.0f);
            pSprite_LineIndexText.SetFadeLevel(0.0f);
        }

        protected void ResetLineTypeComponents()
        {
            ResetAnywayPayLineTypeComponents();
        }

        protected void ResetAnywayPayLineTypeComponents()
        {
            // Null when InitAnywayPayComponents was never called, in which case there is nothing
            // to reset.
            if (pSprite_AnywayPayCombinationText != null)
            {
                pSprite_AnywayPayCombinationText.SetFadeLevel(0.0f);
                pSprite_AnywayPayCombinationText.SetText(string.Empty);
            }
        }

        protected void SetupLineTypeComponents(int iWinstackLineType, int iPaylineIndex)
        {
            // Codes match those stored by the payline-adding methods: 3 comes from
            // AddPaylineInformationForAnywayPaylineIndex, and 0 and 1 are supplied by other
            // callers.
            switch (iWinstackLineType)
            {
                case 3:
                    SetupAnywayPayComponentsForPayline(iPaylineIndex);
                    break;
                case 1:
                    break;
                case 0:
                    SetupLinePayComponentsForPayline(iPaylineIndex);
                    break;
                default:
                    PhantomLog.Debug("Winstack cannot support a line type of " + iWinstackLineType + " yet.");
                    break;
            }
        }

        protected void SetupAnywayPayComponentsForPayline(int iPaylineIndex)
        {
            // Throws when the index was registered with type 3 without going through
            // AddPaylineInformationForAnywayPaylineIndex, which stores the count. It also needs
            // InitAnywayPayComponents to have created the sprite.
            int iCombinationCount = pDict_AnywayPayCombinationCount[iPaylineIndex];
            pSprite_AnywayPayCombinationText.SetFadeLevel(1.0f);
            pSprite_AnywayPayCombinationText.SetMidPosition(pRect_LinePayCountCoord.Center());
            // Singular only for exactly one combination; for example, 1 gives "1 WAY" and 243
            // gives "243 WAYS".
            if (iCombinationCount > 1)
            {
                pSprite_AnywayPayCombinationText.SetText(iCombinationCount + " WAYS");
            }
            else
            {
                pSprite_AnywayPayCombinationText.SetText(iCombinationCount + " WAY");
            }
        }

        protected void SetupLinePayComponentsForPayline(int iPaylineIndex)
        {
            // One-based like the caption; payline index 4 shows "5".
            pSprite_LineIndexText.SetText((iPaylineIndex + 1).ToString());
            pSprite_LineIndexText.SetFadeLevel(1.0f);
        }

        protected virtual void ResetWinningLineGraphics()
        {
            // Drops the previous line's symbol sprites so DrawWinningSymbols has nothing to draw
            // until the next payline builds new ones.
            pList_WinningSymbolSprites.Clear();
            if (pSprite_FeaturePaysText != null)
            {
                pSprite_FeaturePaysText.SetFadeLevel(0.0f);
            }
            pSprite_WinningSymbols.SetText(string.Empty);
        }

        protected virtual void SetGridCellColor(PhantomColor paylineColor, int iReel, int iRow)
        {
            // Indexed [reel][row] exactly as stored, so a position's row must be below iNumRows +
            // 1.
            pSprites_GridCells[iReel][iRow].SetColor(paylineColor);
        }

        protected virtual void SetFadedGridCellColor(PhantomColor cellColor, int iReelID, int iRowID)
        {
            // Keeps the payline's hue but sets alpha to 0.25, regardless of the input alpha.
            PhantomColor fadedCellColor = new PhantomColor(cellColor.r, cellColor.g, cellColor.b, 0.25f);
            SetGridCellColor(fadedCellColor, iReelID, iRowID);
        }

        protected virtual void SetMiniReelText(int iMiniReelSpriteFrame)
        {
            // Scale and offset come from the frame's slot, replacing the scale given at InitGrid;
            // the frame must be 0 to 2 unless more slots were added.
            float fMiniSpriteScale = pList_MiniReelTextScales.At(iMiniReelSpriteFrame);
            PhantomPoint pointOffset = pList_MiniReelTextOffsets.At(iMiniReelSpriteFrame);
            pSprite_MiniReelText.SetCurrentTile(iMiniReelSpriteFrame);
            pSprite_MiniReelText.SetScale(fMiniSpriteScale);
            // The offset is added to the caption rect's centre, so a zero offset centres the
            // caption.
            pSprite_MiniReelText.SetMidPosition(pRect_MiniReelTextCoords.Center().Add(pointOffset));
            pSprite_MiniReelText.SetFadeLevel(1.0f);
        }

        protected virtual void SetMiniReelTextWithString(int iMiniReelSpriteFrame, string sMiniReelText)
        {
            float fMiniSpriteScale = pList_MiniReelTextScales.At(iMiniReelSpriteFrame);
            PhantomPoint pointOffset = pList_MiniReelTextOffsets.At(iMiniReelSpriteFrame);
            // Text-mode counterpart of SetMiniReelText: same scale and offset lookup, but it sets
            // a string instead of a tile frame.
            pSprite_MiniReelText.SetText(sMiniReelText);
            pSprite_MiniReelText.SetScale(fMiniSpriteScale);
            pSprite_MiniReelText.SetMidPosition(pRect_MiniReelTextCoords.Center().Add(pointOffset));
            pSprite_MiniReelText.SetFadeLevel(1.0f);
        }

        protected void InitScaleAndOffsetArrays()
        {
            // Three slots, one per caption frame number, with scale 1 and no offset until
            // SetScaleAndOffsetForMiniReelText changes them.
            for (int i = 0; i < 3; i++)
            {
                pList_MiniReelTextScales.Add(1.0f);
                pList_MiniReelTextOffsets.Add(new PhantomPoint(0.0f, 0.0f));
            }
        }

        protected virtual bool IsSymbolPositionPartOfPayline(SlotSymbolPosition position, WinningLineInfo payline)
        {
            // A cell listed in symbolsOfInterest always counts as part of the line.
            for (int i = 0; i < payline.symbolsOfInterest.Size(); i++)
            {
                SlotSymbolPosition poi = payline.symbolsOfInterest[i];
                if ((poi.reel == position.reel) && (poi.row == position.row))
                {
                    return true;
                }
            }
            // Otherwise any cell on a reel below winningSymbolCount counts; for example, with a
            // count of 3, every row of reels 0 to 2 is tinted at full colour.
            return (position.reel < payline.winningSymbolCount);
        }

        public void SetScaleAndOffsetForMiniReelText(int i, float fScale, PhantomPoint pPointOffset)
        {
            // Overwrites an existing slot, so i must be 0 to 2, the slots created in
            // InitScaleAndOffsetArrays.
            pList_MiniReelTextScales[i] = fScale;
            pList_MiniReelTextOffsets[i] = pPointOffset;
        }
    }
}
