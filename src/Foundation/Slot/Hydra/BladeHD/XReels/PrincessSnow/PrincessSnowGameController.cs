using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels.PrincessSnow
{
	[RequireComponent(typeof(PrincessSnowSlotGame))]
	public class PrincessSnowGameController : SGSlotGameController<PrincessSnowSlotGame>
	{
		/// <summary>
		/// Awake this instance.
		/// </summary>
		protected override void Awake()
		{
			base.Awake ();

			// So the paycharts will play parallel to the game
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
