/*
 * After base initialization in Awake, sets two static HydraReelSlotGame flags to true; being
 * static, they apply beyond this one instance.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
	[UnityEngine.RequireComponent(typeof(TreeOfWealthJadeEternitySlotGame))]
	public class TreeOfWealthJadeEternityGameController : SGSlotGameController<TreeOfWealthJadeEternitySlotGame>
	{
		#region Init
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
		#endregion // Init
	}
}
