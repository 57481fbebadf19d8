/*
 * Turns a winning payline into scaled-up symbol copies. For each counted symbol it clones the reel
 * symbol, animates the clone when needed, hides the original, and adds shadow, outline and
 * optional void sprites. Scaling then starts from zero. Paylines also go to the winstack unless
 * they belong to reel set 1.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
	using UnityEngine;
	
	using RENNOTIA;
	using RENNOTIA.Foundation;
	using RENNOTIA.Streamliner;
	using RENNOTIA.Streamliner.HydraVoyager.Internal;
	using RENNOTIA.Foundation.HydraAPI;
	using RENNOTIA.Foundation.StateManger;
	using RENNOTIA.Streamliner.Phantom;

	public class SpiritOfDragonAndHorseScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
	{
        public SpiritOfDragonAndHorseScalingPaylineRenderer(HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture,
												 PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset)
			: base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
        {
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            // Paylines from reel set 1 never reach the winstack; the rest do whenever one is
            // attached.
            if (this.pWinstack != null && payline.iReelSet != 1)
            {
                this.pWinstack.SetPaylineToDisplay(payline);
            }

            this.pSymbols_SymbolBases = payline.GetSymbolsInPayline();

            if (this.pSymbols_SymbolBases == null)
            {
                return;
            }

            int symbolsInRender;

            // Scatter and bonus wins enlarge every symbol in the list; other lines enlarge only
            // the first winningSymbolCount entries.
            if (payline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS || payline.winningLineType == WinningLineTypes.BONUS)
            {
                symbolsInRender = this.pSymbols_SymbolBases.Size();
            }
            else
            {
                symbolsInRender = payline.winningSymbolCount;
            }

            for (int i = 0; i < symbolsInRender; i++)
            {
                // Keeps the index inside the list when winningSymbolCount is larger than the
                // number of symbols stored.
                if (i < payline.GetSymbolsInPayline().Size())
                {
                    HydraSymbol symbol = this.pSymbols_SymbolBases[i];

                    HydraSymbol symbol_clone = symbol.Clone(false);

                    if (symbol.GetAnimatingComposition().IsAnimating() || bShouldAllClonedSymbolsAnimate)
                    {
                        symbol_clone.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    }

                    // The clone is drawn in place of the original, which is hidden next so only
                    // one copy shows.
                    this.pSymbols_SymbolClones.Add(symbol_clone);

                    // This cover the top symbol.
                    symbol.SetVisibility(false);

                    PhantomSprite shadowSprite = this.CreateShadowSprite(symbol);
                    this.pSprites_SymbolShadows.Add(shadowSprite);

                    PhantomSprite outlineSprite = this.CreateOutlineSprite(symbol);
                    this.pSprites_SymbolOutlines.Add(outlineSprite);

                    PhantomSprite voidSprite = this.CreateVoidSprite(symbol);
                    // Void sprites are kept only when one is created, so that list can be shorter
                    // than the shadow and outline lists.
                    if (voidSprite != null)
                    {
                        this.pSprites_SymbolVoids.Add(voidSprite);
                    }
                }
            }

            // Scaling begins at 0.0f after every clone and sprite has been added.
            this.BeginWinningSymbolScaling(0.0f);
        }
    }
}
