/*
 * Holds the symbol positions the math model picks as random wilds for the next spin, and tells
 * callers whether there are any.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash {
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class WildFlashRandomWildsLogic {
		private WildFlashMathModel _mathModel;
		private List<SlotSymbolPosition> _randomWildSymbolPositions;

		public WildFlashRandomWildsLogic(WildFlashMathModel mathModel) {
			_mathModel = mathModel;
			_randomWildSymbolPositions = new List<SlotSymbolPosition>();
		}

		public List<SlotSymbolPosition> RandomWildSymbolPositions {
			get { return _randomWildSymbolPositions; }
		}

		/// <summary>
		/// Clearing first empties the old list for any caller still holding it from
		/// RandomWildSymbolPositions; the field then refers to the list the math model returns.
		/// </summary>
		public void UpdateRandomWildBonusFeature(bool cheatRandomWild, bool bDoingFreeSpins) {
			_randomWildSymbolPositions.Clear();
			_randomWildSymbolPositions = _mathModel.GetRandomWildsForNextSpin(cheatRandomWild, bDoingFreeSpins);
		}

		public bool AnyRandomWildFeatureThisSpin() {
			return (_randomWildSymbolPositions.Count > 0) ? true : false;
		}
	}
}
