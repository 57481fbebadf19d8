/*
 * Maps each of the 10 pick buttons to asset-map rect ids for its button, mini wheel, win text and
 * credit label, and maps a jackpot id to a tally composition layer. Button ids index fixed
 * ten-entry arrays, so they must lie in 0–9.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash {
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class WildFlashPickemInfo {
		private const int _TOTAL_BUTTONS = 10;

		private WildFlashAssetMap _assetMap;

		public WildFlashPickemInfo(WildFlashAssetMap assetMap) {
			_assetMap = assetMap;
		}

		public int GetNumberOfButtons() {
			return _TOTAL_BUTTONS;
		}

		public PhantomRect GetPickemButtonRect(int buttonId) {
			int[] list = new int[] {15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
			return _assetMap.Coords.GetRect(list[buttonId]);
		}

		public PhantomRect GetPickemButtonMiniWheelRect(int buttonId) {
			int[] list = new int[] {25, 26, 27, 28, 29, 30, 31, 32, 33, 34 };
			return _assetMap.Coords.GetRect(list[buttonId]);
		}

		public PhantomRect GetPickemButtonTallyRect(int buttonId) {
			// Index i here and in GetPickemButtonCreditRect both belong to button i: button 0 uses
			// rect 54 for its win text and 53 for its label.
			int[] list = new int[] {54, 52, 50, 48, 46, 44, 42, 35, 39, 37 }; // regs not sequential
			return _assetMap.Coords.GetRect(list[buttonId]);
		}

		public PhantomRect GetPickemButtonCreditRect(int buttonId) {
			int[] list = new int[] {53, 51, 49, 47, 45, 43, 41, 40, 38, 36 }; // regs not sequential
			return _assetMap.Coords.GetRect(list[buttonId]);
		}

		/// <summary>
		/// Holds every layer GetTallyLayerId can return, so PlayOutro can turn them all off before
		/// turning one on.
		/// </summary>
		public int[] GetTallyLayerList() {
			int[] list = new int[] {17, 18, 20, 19};
			return list;
		}

		public int GetTallyLayerId(int jackpotId) {
			int retVal = 17; // collect
			switch (jackpotId) {
			case 0:
				retVal = 18; // gold
				break;
			case 1:
				retVal = 20; // diamond
				break;
			case 2:
				retVal = 19; // red hot
				break;
			}
			return retVal;
		}
	}
}
