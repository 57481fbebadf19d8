/*
 * After the base Awake runs, sets two static HydraReelSlotGame flags so dashboard controls stay on
 * paycharts and the game renders behind them.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons
{
	public class BlazingDragonsGameController : SGSlotGameController<BlazingDragonsSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			//enable control panel in bonus games
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
