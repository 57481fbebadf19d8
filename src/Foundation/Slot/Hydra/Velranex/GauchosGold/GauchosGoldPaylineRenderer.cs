/*
 * Sorts each winning line's symbols into two draw lists by whether the symbol renders on the
 * second layer, then draws all first-layer symbols before any second-layer ones so the latter
 * appear on top. CreatePayline fills the lists, Draw walks them, and Reset empties them along with
 * the base state.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GauchosGold
{
	using RENNOTIA.Foundation.Common;
	using RENNOTIA.Foundation.Slot;
	using RENNOTIA.Foundation.Slot.Velranex;
	using RENNOTIA.Foundation.Slot.Hydra;
	using System.Collections.Generic;
	using UnityEngine;
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class GauchosGoldPaylineRenderer : HydraPaylineRendererHD
	{
		private List<HydraSymbol> symbols_ToDrawOnFirstLayer = new List<HydraSymbol>();
		private List<HydraSymbol> symbols_ToDrawOnSecondLayer = new List<HydraSymbol>();

		public GauchosGoldPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base(paylineDrawable, payboxDrawable)
		{
		}

		public override void CreatePayline(WinningLineInfo winningLine)
		{
			base.CreatePayline(winningLine);
			PhantomArrayList<HydraSymbol> symbolsInPayline = winningLine.GetSymbolsInPayline();
			// Only the first winningSymbolCount symbols of the line are queued; the rest of the
			// payline is left out.
			for (int i = 0; i < winningLine.winningSymbolCount; i++)
			{
				HydraSymbol item = symbolsInPayline.At(i);
				if (!item.DoesSymbolRenderOnSecondLayer())
				{
					this.symbols_ToDrawOnFirstLayer.Add(item);
				}
				else
				{
					this.symbols_ToDrawOnSecondLayer.Add(item);
				}
			}
		}

		public override void Draw()
		{
			for (int i = 0; i < this.symbols_ToDrawOnFirstLayer.Count; i++)
			{
				this.symbols_ToDrawOnFirstLayer[i].Draw(this.symbols_ToDrawOnFirstLayer[i].GetRenderTransform());
			}
			for (int j = 0; j < this.symbols_ToDrawOnSecondLayer.Count; j++)
			{
				this.symbols_ToDrawOnSecondLayer[j].Draw(this.symbols_ToDrawOnSecondLayer[j].GetRenderTransform());
			}
		}

		public override void Reset()
		{
			base.Reset();
			// The lists keep growing across CreatePayline calls until they are cleared here, so a
			// symbol on two winning lines is queued twice.
			this.symbols_ToDrawOnFirstLayer.Clear();
			this.symbols_ToDrawOnSecondLayer.Clear();
		}
	}
}
