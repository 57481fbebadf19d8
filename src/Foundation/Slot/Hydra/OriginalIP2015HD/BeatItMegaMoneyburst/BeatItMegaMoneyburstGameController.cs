/*
 * Unity controller for this slot game that runs the base Awake and then turns on two static
 * HydraReelSlotGame paychart settings.
 */
using UnityEngine;
using RENNOTIA.KickstartEngine.Core;
using RENNOTIA.KickstartEngine.Controllers;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BeatItMegaMoneyburst
{    
    using Unity.IL2CPP.CompilerServices;
    [RequireComponent(typeof(BeatItMegaMoneyburstSlotGame))]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BeatItMegaMoneyburstGameController : SGSlotGameController<BeatItMegaMoneyburstSlotGame>
	{
        protected override void Awake()
        {
            base.Awake();

            // These flags are static, so they reach every HydraReelSlotGame, and they are set
            // after base.Awake returns.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
