/*
 * Unity component that, after base Awake, sets two static HydraReelSlotGame flags so the dashboard
 * controls paycharts and the game renders behind them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	[RequireComponent(typeof(GameOfLifePayDaySlotGame))]
	public class GameOfLifePayDayGameController : SGSlotGameController<GameOfLifePayDaySlotGame> 
	{
		protected override void Awake()
		{
			base.Awake();

			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
