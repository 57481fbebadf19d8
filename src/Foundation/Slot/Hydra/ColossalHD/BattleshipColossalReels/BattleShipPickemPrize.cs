/*
 * Prize for a pick'em feature that adds a list of wild symbol positions to the value and type kept
 * by its base class.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels {
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BattleShipPickemPrize : PhantomPickemPrize, IPrize<BattleShipPickemPrize> {

		public BattleShipPickemPrize(long iValueIn, int iTypeIn, PhantomPrizeList<TypedSymbolPosition> wildPosIn) : base(iValueIn, iTypeIn) {
			this._iWildPos = wildPosIn;
		}

		public PhantomPrizeList<TypedSymbolPosition> iWildPos {
			get {
				return this._iWildPos;
			}
		}

		/// <summary>
		/// The copy gets the same position list reference rather than a new list, so changes made
		/// through one prize are seen by the other.
		/// </summary>
		public BattleShipPickemPrize Clone() {
			return new BattleShipPickemPrize(this._iPrizeValue, this._iPrizeType, this._iWildPos);
		}

		protected PhantomPrizeList<TypedSymbolPosition> _iWildPos;
	}
}
