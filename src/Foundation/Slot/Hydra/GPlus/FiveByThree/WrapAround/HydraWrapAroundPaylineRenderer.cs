/*
 * Draws win highlights for a five-reel layout where a payline can start on any reel and wrap past
 * the last reel back to the first. The reel set packs the starting reel into the payline index,
 * and CreateBoxes recovers it by dividing by the payline count. It then queues timed, fading
 * payboxes for each winning symbol, plus a reel overlay and a dash bar tile for the starting reel.
 * The setters must supply the payline count, coord loader, textures and free-spins delegate before
 * CreateBoxes or the render calls run. The host calls RenderReelPlateLayer and RenderDashboard to
 * update and draw the persistent sprites, and Reset hides them again.
 */
using Com.HitItRich.EGM;
using Game.Core;
using Game.Core.Communication;
using Game.Foundation.Communication;
using Game.Util;
using RENNOTIA.Foundation.Slot.Hydra.Impl;
using RENNOTIA.Foundation.Slot.Impl;
using RENNOTIA.GPlus.FiveByThree.Slot.Game;
using RENNOTIA.GPlus.FiveByThree.Slot.Spin;
using SmartMath;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
    public class HydraWrapAroundPaylineRenderer : HydraPaylineRenderer
    {
        /// <summary>
        /// Outer frame texture used for ordinary symbols; the matching inner box comes from the
        /// base class's pTexture_Paybox.
        /// </summary>
        protected PhantomTexture pTexture_PayBoxOuter;

        /// <summary>
        /// Used instead of the ordinary payboxes for the symbol chosen by SetExpandingSymbolType;
        /// these boxes are centered on the whole reel.
        /// </summary>
        protected PhantomTexture pTexture_ExpandPayboxOuter;
        protected PhantomTexture pTexture_ExpandPayboxInner;

        protected PhantomTexture pTexture_ReelOuterStrokeOverlay;
        protected PhantomTexture pTexture_ReelInnerColorOverlay;
        /// <summary>
        /// These three sprites are reused across wins: CreateReelOverlay rebuilds them on the
        /// starting reel, and Reset fades them to zero rather than discarding them.
        /// </summary>
        protected PhantomSprite pSprite_ReelOuterStrokeOverlay = new PhantomSprite();
        protected PhantomSprite pSprite_ReelInnerColorOverlay = new PhantomSprite();
        protected PhantomSprite pSprite_ReelGlowOverlay = new PhantomSprite();

        protected PhantomTileMap pTileMap_DashBar;
        protected PhantomSprite pSprite_DashBar = new PhantomSprite();

        protected AnimatingTileMap pAnim_ReelGlowOverlay;

        /// <summary>
        /// Supplies the reel rects (slots 8 to 12) and the dashboard anchor points (5 and 7), so it
        /// must be set before any box, overlay or dash bar is placed.
        /// </summary>
        protected CoordLoader cl_HydraWrapAround;

        /// <summary>
        /// Stays off, with the type at -1, until SetExpandingSymbolType is called.
        /// </summary>
        protected bool bExpandingEnabled = false;
        protected int iExpandingSymbolType = -1;

        /// <summary>
        /// Divisor that recovers the starting reel from a payline index; it stays -1 until
        /// SetNumberOfPaylines is called, so it must be set before CreateBoxes.
        /// </summary>
        protected int iNumberOfPaylines = -1;
        /// <summary>
        /// Total time, in the units of PhantomGetTimeMS, spread evenly across a normal payline's
        /// boxes so that they appear one after another.
        /// </summary>
        protected float fPaylineCycleRate = 0.0f;

        public delegate bool DelegateDoingFreeSpins();

        /// <summary>
        /// CreateBoxes and RenderDashboard call this without a null check, so it must be attached
        /// before either runs.
        /// </summary>
        public DelegateDoingFreeSpins DoingFreeSpins;

        public HydraWrapAroundPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxInner, PhantomTexture payboxOuter) : base(paylineDrawable, payboxInner)
        {
            this.pTexture_PayBoxOuter = payboxOuter;
        }

        public virtual void AttachDoingFreeSpinsDelegate(DelegateDoingFreeSpins doingFreeSpins)
        {
            this.DoingFreeSpins = doingFreeSpins;
        }

        public virtual void SetNumberOfPaylines(int iNumOfPaylines)
        {
            this.iNumberOfPaylines = iNumOfPaylines;
        }

        public virtual void SetCoordLoader(CoordLoader cl_WrapAround)
        {
            this.cl_HydraWrapAround = cl_WrapAround;
        }

        public virtual void SetExpandingPayboxes(PhantomTexture payboxInner, PhantomTexture payboxOuter)
        {
            this.pTexture_ExpandPayboxOuter = payboxOuter;
            this.pTexture_ExpandPayboxInner = payboxInner;
        }

        public virtual void SetExpandingSymbolType(int iSymbolType)
        {
            bExpandingEnabled = true;
            this.iExpandingSymbolType = iSymbolType;
        }

        public virtual void SetPaylineCycleRate(float fCycleRate)
        {
            this.fPaylineCycleRate = fCycleRate;
        }

        public virtual void SetReelHighlights(PhantomTexture pTexture_OuterStroke, PhantomTexture pTexture_InnerColor, AnimatingTileMap pAnim_Glow)
        {
            this.pTexture_ReelOuterStrokeOverlay = pTexture_OuterStroke;
            this.pTexture_ReelInnerColorOverlay = pTexture_InnerColor;
            this.pAnim_ReelGlowOverlay = pAnim_Glow;
        }

        public virtual void SetDashBar(PhantomTileMap pTileMap_Bar)
        {
            this.pTileMap_DashBar = pTileMap_Bar;
            // Shows tile 5 at once, the same tile Reset returns to.
            this.CreateDashBar(5);
        }

        public override void CreateBoxes(WinningLineInfo payline)
        {
            PhantomArrayList<HydraSymbol> symbolsInPayline = payline.GetSymbolsInPayline();
            PhantomColor payboxColor = payline.payboxColor;
            int iReelID = -1;

            if(this.pTexture_Paybox != null && bDisplayPayboxes)
            {
                // Starting one millisecond before now means the first box is queued at a time that
                // has already arrived.
                float fTime = PhantomUtil.PhantomGetTimeMS() - 1f;
                for (int iWinningSymbolIndex = 0; iWinningSymbolIndex < payline.winningSymbolCount; ++iWinningSymbolIndex)
                {
                    // For example, with 20 paylines and 5 symbols, payline index 47 gives start 47
                    // / 20 = 2, so symbol 0 lands on reel 2 and symbol 3 wraps to reel (3 + 2) % 5
                    // = 0.
                    iReelID = (iWinningSymbolIndex + payline.paylineIndex / this.iNumberOfPaylines) % symbolsInPayline.Size();
                    // Only normal paylines stagger their boxes; other win types reset the time on
                    // each pass so that every box appears together.
                    if(payline.winningLineType != WinningLineTypes.NORMAL_PAYLINE)
                    {
                        fTime = PhantomUtil.PhantomGetTimeMS() - 1f;
                    }
                    // HydraWrapAroundReelSet built this list with symbol k taken from reel (k +
                    // start) % count, so it matches iReelID.
                    HydraSymbol hydraSymbol = symbolsInPayline.At(iWinningSymbolIndex);
                    this.QueueCreateBox(fTime, iReelID, hydraSymbol, payboxColor, 0f);
                    // For example, a cycle rate of 1000 over 5 symbols queues the boxes 200 apart.
                    fTime += this.fPaylineCycleRate / symbolsInPayline.Size();
                }
            }

            // The reel overlay and the dash bar mark the starting reel only for normal paylines
            // outside free spins.
            if(payline.winningLineType == WinningLineTypes.NORMAL_PAYLINE && !this.DoingFreeSpins())
            {
                // This is the same start-reel formula with the symbol index at zero.
                iReelID = payline.paylineIndex / this.iNumberOfPaylines % symbolsInPayline.Size();
                this.CreateReelOverlay(iReelID, payboxColor);
                this.CreateDashBar(iReelID);
            }
        }

        /// <summary>
        /// Hides the persistent overlays without destroying them, so the next CreateReelOverlay can
        /// reuse the sprites; each one is touched only if its texture or animation was supplied.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (pTexture_ReelOuterStrokeOverlay != null)
            {
                pSprite_ReelOuterStrokeOverlay.ClearActionsQueue();
                pSprite_ReelOuterStrokeOverlay.SetFadeLevel(0f);
            }
            if (pTexture_ReelInnerColorOverlay != null)
            {
                pSprite_ReelInnerColorOverlay.ClearActionsQueue();
                pSprite_ReelInnerColorOverlay.SetFadeLevel(0f);
            }
            if (pAnim_ReelGlowOverlay != null)
            {
                pSprite_ReelGlowOverlay.ClearActionsQueue();
                // The glow also queues a stop at the current time, so its animation ends as well
                // as fading out.
                pSprite_ReelGlowOverlay.QueueStopAnimation(fTime);
                pSprite_ReelGlowOverlay.SetFadeLevel(0f);
            }

            if (pTileMap_DashBar != null)
            {
                // Puts the dash bar back on tile 5, as SetDashBar does.
                CreateDashBar(5);
            }
        }

        /// <summary>
        /// Rebuilds each configured overlay sprite, makes it fully visible and centers it on the
        /// reel's rect; only the inner color layer takes the payline color.
        /// </summary>
        protected virtual void CreateReelOverlay(int iReelID, PhantomColor color)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (pTexture_ReelOuterStrokeOverlay != null)
            {
                pSprite_ReelOuterStrokeOverlay.CreateFromPhantomTexture(pTexture_ReelOuterStrokeOverlay);
                pSprite_ReelOuterStrokeOverlay.SetFadeLevel(1f);
                pSprite_ReelOuterStrokeOverlay.SetMidPosition(this.GetRectForReel(iReelID).Center());
            }
            if (pTexture_ReelInnerColorOverlay != null)
            {
                pSprite_ReelInnerColorOverlay.CreateFromPhantomTexture(pTexture_ReelInnerColorOverlay);
                pSprite_ReelInnerColorOverlay.SetFadeLevel(1f);
                pSprite_ReelInnerColorOverlay.SetColor(color);
                pSprite_ReelInnerColorOverlay.SetMidPosition(this.GetRectForReel(iReelID).Center());
            }
            if (pAnim_ReelGlowOverlay != null)
            {
                pSprite_ReelGlowOverlay.CreateFromAnimatingTileMap(pAnim_ReelGlowOverlay);
                pSprite_ReelGlowOverlay.QueueStartAnimation(fTime);
                pSprite_ReelGlowOverlay.SetFadeLevel(1f);
                pSprite_ReelGlowOverlay.SetMidPosition(this.GetRectForReel(iReelID).Center());
            }
        }

        /// <summary>
        /// The reel ID doubles as the tile index, so tiles 0 to 4 line up with the reels and
        /// another tile, such as 5, can be shown apart from any reel.
        /// </summary>
        protected virtual void CreateDashBar(int iReelID)
        {
            if (pTileMap_DashBar != null)
            {
                pSprite_DashBar.CreateFromTileMap(pTileMap_DashBar);
                pSprite_DashBar.SetFadeLevel(1f);
                pSprite_DashBar.SetCurrentTile(iReelID);
            }
        }

        /// <summary>
        /// Maps reels 0 to 4 onto coord slots 8 to 12; for example, reel 3 gives slot 11, and any
        /// other ID reaches GetRect as -1.
        /// </summary>
        protected virtual PhantomRect GetRectForReel(int iReelID)
        {
            int iSlotID = -1;
            switch(iReelID)
            {
                case 0: iSlotID = 8; break;
                case 1: iSlotID = 9; break;
                case 2: iSlotID = 10; break;
                case 3: iSlotID = 11; break;
                case 4: iSlotID = 12; break;
                default: break;
            }
            return cl_HydraWrapAround.GetRect(iSlotID);
        }

        /// <summary>
        /// Builds an outer and an inner paybox sprite that sit at (-1, -1) until fTime + fDuration,
        /// then jump to the target in a zero-length move while fading in from fTime over fDuration.
        /// CreateBoxes passes a duration of 0, so both steps happen at fTime.
        /// </summary>
        public virtual void QueueCreateBox(float fTime, int iReelID, HydraSymbol pSymbol, PhantomColor color, float fDuration)
        {
            // The scale is the symbol's on-screen size divided by the paybox graphic's pixel size,
            // times the symbol's own scales, which stretches the box graphic to fit the symbol.
            float fImgWidth = pSymbol.GetSymbolWidth() * SCREEN_WIDTH / fPayboxGraphicWidthPixels * pSymbol.GetRenderTransform().xScale * pSymbol.GetRenderTransform().globalScale;
            float fImgHeight = pSymbol.GetSymbolHeight() * SCREEN_HEIGHT / fPayboxGraphicHeightPixels * pSymbol.GetRenderTransform().yScale * pSymbol.GetRenderTransform().globalScale;
            PhantomPoint invisible = new PhantomPoint(-1f, -1f);

            PhantomSprite spriteOuter = new PhantomSprite();
            PhantomSprite spriteInner = new PhantomSprite();

            spriteOuter.SetMidPosition(invisible);
            spriteInner.SetMidPosition(invisible);

            // The expanding symbol gets its own box textures, centered on the whole reel instead
            // of on the symbol.
            if (this.bExpandingEnabled && pSymbol.GetIndex() == iExpandingSymbolType)
            {
                spriteOuter.CreateFromPhantomTexture(pTexture_ExpandPayboxOuter);
                spriteInner.CreateFromPhantomTexture(pTexture_ExpandPayboxInner);

                spriteOuter.QueueMove(fTime + fDuration, invisible, this.GetRectForReel(iReelID).Center(), 0f);
                spriteInner.QueueMove(fTime + fDuration, invisible, this.GetRectForReel(iReelID).Center(), 0f);
            }
            else
            {
                spriteOuter.CreateFromPhantomTexture(pTexture_PayBoxOuter);
                spriteInner.CreateFromPhantomTexture(pTexture_Paybox);

                spriteOuter.QueueMove(fTime + fDuration, invisible, pSymbol.GetMidPosition(), 0f);
                spriteInner.QueueMove(fTime + fDuration, invisible, pSymbol.GetMidPosition(), 0f);
            }

            spriteOuter.SetXScale(fImgWidth);
            spriteOuter.SetYScale(fImgHeight);
            spriteOuter.SetFadeLevel(0f);
            spriteOuter.QueueFade(fTime, 0f, 1f, fDuration);
            this.pSpriteList_Payboxes.Add(spriteOuter);

            // Only the inner box takes the payline color; the outer frame keeps its texture's
            // colors.
            spriteInner.SetColor(color);
            spriteInner.SetXScale(fImgWidth);
            spriteInner.SetYScale(fImgHeight);
            spriteInner.SetFadeLevel(0f);
            spriteInner.QueueFade(fTime, 0f, 1f, fDuration);
            this.pSpriteList_Payboxes.Add(spriteInner);
        }

        /// <summary>
        /// Updates and draws each overlay whose source was set; the sprites stay invisible until
        /// CreateReelOverlay raises their fade level.
        /// </summary>
        public virtual void RenderReelPlateLayer()
        {
            if(pTexture_ReelOuterStrokeOverlay != null)
            {
                this.pSprite_ReelOuterStrokeOverlay.Update();
                this.pSprite_ReelOuterStrokeOverlay.Draw();
            }
            if (pTexture_ReelInnerColorOverlay != null)
            {
                this.pSprite_ReelInnerColorOverlay.Update();
                this.pSprite_ReelInnerColorOverlay.Draw();
            }
            if(pAnim_ReelGlowOverlay != null)
            {
                this.pSprite_ReelGlowOverlay.Update();
                this.pSprite_ReelGlowOverlay.Draw();
            }
        }

        public virtual void RenderDashboard()
        {
            // Anchor point 7 from the coord loader is used during free spins, and point 5
            // otherwise.
            int iDashboadID = DoingFreeSpins() ? 7 : 5;
            if (pTileMap_DashBar != null)
            {
                this.pSprite_DashBar.SetMidPosition(this.cl_HydraWrapAround.GetMidPoint(iDashboadID));
                this.pSprite_DashBar.Update();
                this.pSprite_DashBar.Draw();
            }
        }
    }
}
