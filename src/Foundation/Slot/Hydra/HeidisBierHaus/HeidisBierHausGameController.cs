/*
 * Game controller for this slot. After the base Awake setup, it turns on two static Hydra
 * reel-game flags, so the dashboard controls the paycharts and the game still renders behind them.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Phantom;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HeidisBierHausGameController : SGSlotGameController<HeidisBierHausSlotGame>
    {
		protected override void Awake()
		{
			base.Awake();
			
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
    }
}
