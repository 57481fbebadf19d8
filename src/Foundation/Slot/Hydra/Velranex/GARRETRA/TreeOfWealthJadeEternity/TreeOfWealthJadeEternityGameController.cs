namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
	using SlotGame;
	[UnityEngine.RequireComponent(typeof(TreeOfWealthJadeEternitySlotGame))]
	public class TreeOfWealthJadeEternityGameController : SGSlotGameController<TreeOfWealthJadeEternitySlotGame>
	{
		#region Init
		protected override void Awake()
		{
			base.Awake();
			// Static settings, so they affect every HydraReelSlotGame from this point on, not just
			// this title.
			RENNOTIA.Foundation.Slot.Hydra.SlotGame.HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			RENNOTIA.Foundation.Slot.Hydra.SlotGame.HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
		#endregion // Init
	}
}
