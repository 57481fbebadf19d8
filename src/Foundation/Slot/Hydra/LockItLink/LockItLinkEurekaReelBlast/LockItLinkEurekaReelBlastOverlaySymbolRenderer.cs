/*
 * Builds a 5 by 4 grid of overlay sprites and one overlay animator for each of twelve symbol
 * kinds, then routes landed symbols into the animators by symbol index. AddOverlaySymbolReference
 * pairs a symbol with the sprite for its reel and row. SetOverlayActive switches on a waiting
 * pair, RenderOverlaySymbol updates every animator and draws one cell, and ResetOverlaySymbolList
 * empties them all. Every animator shares the same clip rectangle, taken from the asset map's
 * coordinate loader.
 */
#region

using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LockItLinkEurekaReelBlastOverlaySymbolRenderer
    {
        #region Variables

        /// <summary>
        /// Indexed [reel][row]. Each kind has 20 sprites that share one texture, so every reel cell
        /// has its own sprite that can be placed on its own.
        /// </summary>
        public PhantomSprite[][] _sprites_Symbol_Wild;
        public PhantomSprite[][] _sprites_Symbol_Scatter_A;
        public PhantomSprite[][] _sprites_Symbol_Scatter_B;
        public PhantomSprite[][] _sprites_Symbol_MAN;
        public PhantomSprite[][] _sprites_Symbol_DONKEY;
        public PhantomSprite[][] _sprites_Symbol_CART;
        public PhantomSprite[][] _sprites_Symbol_CAP;
        public PhantomSprite[][] _sprites_Symbol_BUCKET;
        public PhantomSprite[][] _sprites_Symbol_A;
        public PhantomSprite[][] _sprites_Symbol_K;
        public PhantomSprite[][] _sprites_Symbol_Q;
        public PhantomSprite[][] _sprites_Symbol_J;
        
        /// <summary>
        /// One animator per symbol kind; each keeps its own pairs and active flags.
        /// </summary>
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _wildOverlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _scatterAOverlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _scatterBOverlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _symMAN_Overlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _symDONKEY_QOverlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _symCART_Overlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _symCAP_Overlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _symBUCKET_Overlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _symA_Overlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _symK_Overlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _symQ_Overlay;
        public LockItLinkEurekaReelBlastOverlaySymbolAnim _symJ_Overlay;

        private LockItLinkEurekaReelBlastAssetMap _assetMap_LLERB;
        /// <summary>
        /// Holds all twelve animators in the order wild, scatter A, scatter B, then the regular
        /// symbols. This is the order in which SetOverlayActive searches them.
        /// </summary>
        private List<LockItLinkEurekaReelBlastOverlaySymbolAnim> _list_OverlayAnims;

        #endregion

        #region Methods

        public LockItLinkEurekaReelBlastOverlaySymbolRenderer(LockItLinkEurekaReelBlastAssetMap assetMap_LLERB)
        {
            _list_OverlayAnims = new List<LockItLinkEurekaReelBlastOverlaySymbolAnim>();
            _assetMap_LLERB = assetMap_LLERB;

            // Read once here and passed to every animator as the clip rect used when drawing.
            var blastRect = _assetMap_LLERB.coordLoader_LLERB.GetRect(23);

            // The outer length of 5 matches the five reels that PopulateOverlay fills.
            _sprites_Symbol_Wild = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_Wild, _assetMap_LLERB.texture_Symbol_Wild);

            _sprites_Symbol_Scatter_A = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_Scatter_A, _assetMap_LLERB.texture_Symbol_ScatterA);

            _sprites_Symbol_Scatter_B = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_Scatter_B, _assetMap_LLERB.texture_Symbol_ScatterB);

            _sprites_Symbol_MAN = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_MAN, _assetMap_LLERB.texture_Symbol_MAN);

            _sprites_Symbol_DONKEY = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_DONKEY, _assetMap_LLERB.texture_Symbol_DONKEY);

            _sprites_Symbol_CART = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_CART, _assetMap_LLERB.texture_Symbol_CART);

            _sprites_Symbol_CAP = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_CAP, _assetMap_LLERB.texture_Symbol_CAP);

            _sprites_Symbol_BUCKET = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_BUCKET, _assetMap_LLERB.texture_Symbol_BUCKET);
            _symBUCKET_Overlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);

            _sprites_Symbol_A = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_A, _assetMap_LLERB.texture_Symbol_A);

            _sprites_Symbol_K = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_K, _assetMap_LLERB.texture_Symbol_K);

            _sprites_Symbol_Q = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_Q, _assetMap_LLERB.texture_Symbol_Q);

            _sprites_Symbol_J = new PhantomSprite[5][];
            PopulateOverlay(_sprites_Symbol_J, _assetMap_LLERB.texture_Symbol_J);

            _symMAN_Overlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _symDONKEY_QOverlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _symCART_Overlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _symCAP_Overlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _symA_Overlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _symK_Overlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _symQ_Overlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _symJ_Overlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _wildOverlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _scatterAOverlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            _scatterBOverlay = new LockItLinkEurekaReelBlastOverlaySymbolAnim(blastRect);
            // The order of these adds decides which animator wins in SetOverlayActive when more
            // than one holds a pair at the same cell.
            _list_OverlayAnims.Add(_wildOverlay);
            _list_OverlayAnims.Add(_scatterAOverlay);
            _list_OverlayAnims.Add(_scatterBOverlay);
            _list_OverlayAnims.Add(_symMAN_Overlay);
            _list_OverlayAnims.Add(_symDONKEY_QOverlay);
            _list_OverlayAnims.Add(_symCART_Overlay);
            _list_OverlayAnims.Add(_symCAP_Overlay);
            _list_OverlayAnims.Add(_symBUCKET_Overlay);
            _list_OverlayAnims.Add(_symA_Overlay);
            _list_OverlayAnims.Add(_symK_Overlay);
            _list_OverlayAnims.Add(_symQ_Overlay);
            _list_OverlayAnims.Add(_symJ_Overlay);
        }

        public void SetOverlayActive(int reel, int row)
        {
            // Stops at the first animator that reports a match, so at most one pair is switched on
            // per call. Nothing changes when no animator has a pair at that cell.
            foreach (var overlayAnim in _list_OverlayAnims)
            {
                var foundOverlay = overlayAnim.SetOverlayActive(reel, row);

                if (foundOverlay)
                {
                    return;
                }
            }
        }

        private void PopulateOverlay(PhantomSprite[][] overlayArr, PhantomTexture pTex)
        {
            // Fills reels 0 to 4 with rows 0 to 3. Symbol positions used later as indices must
            // stay in that range, because bounds checks are turned off for this class.
            for (var i = 0; i < 5; i++)
            {
                overlayArr[i] = new PhantomSprite[4];

                // Each cell gets its own new sprite, so overlays on different cells can move and
                // fade independently even though they draw the same texture.
                for (var j = 0; j < 4; j++)
                    overlayArr[i][j] =
                        PhantomSpriteFactory.CreateTextureSprite(pTex, LockItLinkEurekaReelBlastSlotEnums.MidPoint,
                            LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            }
        }

        public void AddOverlaySymbolReference(int iSymbolIndex, HydraSymbol symbol_Landed)
        {
            // The symbol is marked dirty before the switch, so this happens even for an index that
            // matches no case.
            symbol_Landed.SetSymbolAsDirty();

            // An index outside the listed cases adds nothing. The sprite is picked by the symbol's
            // reel and row, so one cell always reuses the same sprite; adding twice at one cell
            // before a reset puts that sprite into two pairs.
            switch ((EurekaSymbols)iSymbolIndex)
            {
                case EurekaSymbols.SB_WILD_SYMBOL:
                    _wildOverlay.AddOverlay(
                        _sprites_Symbol_Wild[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row], symbol_Landed);
                    break;
                case EurekaSymbols.SB_SYM_MAN:
                    _wildOverlay.AddOverlay(
                        _sprites_Symbol_MAN[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row], symbol_Landed);
                    break;
                case EurekaSymbols.SB_SYM_DONKEY:
                    _wildOverlay.AddOverlay(
                        _sprites_Symbol_DONKEY[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row], symbol_Landed);
                    break;
                case EurekaSymbols.SB_SYM_CART:
                    _wildOverlay.AddOverlay(
                        _sprites_Symbol_CART[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row], symbol_Landed);
                    break;
                case EurekaSymbols.SB_SYM_CAP:
                    _wildOverlay.AddOverlay(
                        _sprites_Symbol_CAP[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row], symbol_Landed);
                    break;
                case EurekaSymbols.SB_SYM_BUCKET:
                    _wildOverlay.AddOverlay(
                        _sprites_Symbol_BUCKET[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row], symbol_Landed);
                    break;
                case EurekaSymbols.SB_SYM_A:
                    _wildOverlay.AddOverlay(_sprites_Symbol_A[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row],
                        symbol_Landed);
                    break;
                case EurekaSymbols.SB_SYM_K:
                    _wildOverlay.AddOverlay(_sprites_Symbol_K[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row],
                        symbol_Landed);
                    break;
                case EurekaSymbols.SB_SYM_Q:
                    _wildOverlay.AddOverlay(_sprites_Symbol_Q[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row],
                        symbol_Landed);
                    break;
                case EurekaSymbols.SB_SYM_J:
                    _wildOverlay.AddOverlay(_sprites_Symbol_J[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row],
                        symbol_Landed);
                    break;
                // Scatter A and scatter B pairs are kept in animators of their own.
                case EurekaSymbols.SB_SCATTER_A:
                    _scatterAOverlay.AddOverlay(
                        _sprites_Symbol_Scatter_A[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row], symbol_Landed);
                    break;
                case EurekaSymbols.SB_SCATTER_B:
                    _scatterBOverlay.AddOverlay(
                        _sprites_Symbol_Scatter_B[symbol_Landed.SymbolPosition.reel][symbol_Landed.SymbolPosition.row], symbol_Landed);
                    break;
            }
        }

        /// <summary>
        /// Every animator is updated before any is drawn, so all overlays sit at their symbols'
        /// current positions when the cell renders. The full update runs on each call, so rendering
        /// every cell updates every animator once per cell.
        /// </summary>
        public void RenderOverlaySymbol(int iReelID, int iRow)
        {
            _symMAN_Overlay.Update();
            _symDONKEY_QOverlay.Update();
            _symCART_Overlay.Update();
            _symCAP_Overlay.Update();
            _symBUCKET_Overlay.Update();
            _symA_Overlay.Update();
            _symK_Overlay.Update();
            _symQ_Overlay.Update();
            _symJ_Overlay.Update();
            _wildOverlay.Update();
            _scatterAOverlay.Update();
            _scatterBOverlay.Update();

            // The draw order sets the layering within the cell: wild first, then the scatters,
            // then the regular symbols on top.
            _wildOverlay.Render(iReelID, iRow);
            _scatterAOverlay.Render(iReelID, iRow);
            _scatterBOverlay.Render(iReelID, iRow);
            _symMAN_Overlay.Render(iReelID, iRow);
            _symDONKEY_QOverlay.Render(iReelID, iRow);
            _symCART_Overlay.Render(iReelID, iRow);
            _symCAP_Overlay.Render(iReelID, iRow);
            _symBUCKET_Overlay.Render(iReelID, iRow);
            _symA_Overlay.Render(iReelID, iRow);
            _symK_Overlay.Render(iReelID, iRow);
            _symQ_Overlay.Render(iReelID, iRow);
            _symJ_Overlay.Render(iReelID, iRow);
        }

        public void ResetOverlaySymbolList()
        {
            // Runs the reset for reel indices 0 to 4. Each ResetOverlay call restores the symbol
            // sprites and empties the whole animator.
            for (int i = 0; i < 5; i++)
            {
                _symMAN_Overlay.ResetOverlay(i);
                _symDONKEY_QOverlay.ResetOverlay(i);
                _symCART_Overlay.ResetOverlay(i);
                _symCAP_Overlay.ResetOverlay(i);
                _symBUCKET_Overlay.ResetOverlay(i);
                _symA_Overlay.ResetOverlay(i);
                _symK_Overlay.ResetOverlay(i);
                _symQ_Overlay.ResetOverlay(i);
                _symJ_Overlay.ResetOverlay(i);
                _wildOverlay.ResetOverlay(i);
                _scatterAOverlay.ResetOverlay(i);
                _scatterBOverlay.ResetOverlay(i);
            }
        }
        #endregion
    }
}
