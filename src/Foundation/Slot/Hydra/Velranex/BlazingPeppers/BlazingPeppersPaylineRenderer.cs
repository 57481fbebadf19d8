/*
 * Sorts the symbols of each winning line into two lists and then draws them in two passes.
 * CreatePayline fills the lists as winning lines arrive. Reset empties them. Draw paints every
 * first-layer symbol before any second-layer one, so symbols flagged for the second layer are
 * drawn after the rest of the winning line.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BlazingPeppers {
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class BlazingPeppersPaylineRenderer : HydraPaylineRendererHD {

        /// <summary>
        /// Symbols collected across every CreatePayline call since the last Reset. A symbol that
        /// appears in several winning lines is added once per line.
        /// </summary>
        List<HydraSymbol> symbols_ToDrawOnFirstLayer = new List<HydraSymbol>();
        List<HydraSymbol> symbols_ToDrawOnSecondLayer = new List<HydraSymbol>();

        public BlazingPeppersPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base(paylineDrawable, payboxDrawable) {
        }
        /// <summary>
        /// Clears both lists after the base reset, so symbols from earlier wins are not redrawn.
        /// </summary>
        public override void Reset() {
            base.Reset();
            this.symbols_ToDrawOnFirstLayer.Clear();
            this.symbols_ToDrawOnSecondLayer.Clear();
        }
        /// <summary>
        /// Each symbol goes into exactly one of the two lists, depending on
        /// DoesSymbolRenderOnSecondLayer.
        /// </summary>
        public override void CreatePayline(WinningLineInfo winningLine) {
            base.CreatePayline(winningLine);
            PhantomArrayList<HydraSymbol> symbols = winningLine.GetSymbolsInPayline();
            // Only the first winningSymbolCount symbols of the line are taken. For example, a
            // count of 3 adds the first three reel positions and skips the rest.
            for (int i = 0; i < winningLine.winningSymbolCount; i++) {
                HydraSymbol currentSymbol = symbols.At(i);
                if (currentSymbol.DoesSymbolRenderOnSecondLayer()) {
                    this.symbols_ToDrawOnSecondLayer.Add(currentSymbol);
                } else {
                    this.symbols_ToDrawOnFirstLayer.Add(currentSymbol);
                }
            }
        }
        /// <summary>
        /// Both loops draw each symbol with its own render transform.
        /// </summary>
        public override void Draw() {
            for (int i = 0; i < this.symbols_ToDrawOnFirstLayer.Count; i++) {
                HydraSymbol currentSymbol = this.symbols_ToDrawOnFirstLayer[i];
                currentSymbol.Draw(currentSymbol.GetRenderTransform());
            }
            for (int i = 0; i < this.symbols_ToDrawOnSecondLayer.Count; i++) {
                HydraSymbol currentSymbol = this.symbols_ToDrawOnSecondLayer[i];
                currentSymbol.Draw(currentSymbol.GetRenderTransform());
            }
        }
    }
}
