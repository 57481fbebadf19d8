namespace RENNOTIA.Foundation.Slot.Hydra.FireMoon
{
	/// <summary>
	/// Symbol of Fire Moon. The free-spin symbols (built from the free tile map) are drawn
	/// mirrored: SetHorizontalFlip sets the flip that Draw puts on the transform the symbol is
	/// drawn with; clones keep it.
	/// </summary>
	public class FireMoonSymbol : HydraSymbol
	{
		private bool _bHorizontalFlip;

		public FireMoonSymbol(int index, AnimatingComposition pAnimation, float width, float height) : base(index, pAnimation, width, height)
		{
		}

		public void SetHorizontalFlip(bool bFlip)
		{
			_bHorizontalFlip = bFlip;
		}

		public override void Draw(RenderTransform trans = null)
		{
			if (trans != null)
			{
				trans.horizFlip = _bHorizontalFlip;
			}
			base.Draw(trans);
		}

		protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new FireMoonSymbol(this.iSymbolIndex, this.pAnimation, this.fSymbolWidth, this.fSymbolHeight);
		}

		protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
		{
			base.CopyInto_Cheap(pNewSymbol);
			FireMoonSymbol pFireMoonSymbol = pNewSymbol as FireMoonSymbol;
			if (pFireMoonSymbol != null)
			{
				pFireMoonSymbol._bHorizontalFlip = _bHorizontalFlip;
			}
		}
	}
}
