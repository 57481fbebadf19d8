/*
 * Game controller bound to DiamondEternitySlotGame. On wake it sets two reel-game configuration
 * flags so that the dashboard controls the paycharts and the game is still drawn behind them.
 */
using UnityEngine;
using P31.ThemeEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DiamondEternityGameController : SGSlotGameController<DiamondEternitySlotGame>
	{
		#region /* C Tors */
		public DiamondEternityGameController()
		{
			
		}
		#endregion

		#region /* MONOBEHAVIOUR */
		protected override void Awake()
		{
			// The base Awake runs first, and only then are the two flags set.
			base.Awake();
			
			// Set the configuration variables.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			// Both flags are set through the HydraReelSlotGame type itself, so they are type-wide
			// settings rather than per-controller ones.
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
		#endregion
	}
}
