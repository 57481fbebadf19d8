/*
 * Game controller that, after the base Awake, sets two static HydraReelSlotGame paychart flags to
 * true; being static, they apply to every reader of those fields.
 */
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.TowersOfTheTemple
{
	[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class TowersOfTheTempleGameController : SGSlotGameController<TowersOfTheTempleSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
