/*
 * Unity component that requires a RocketBashSlotGame on the same object. After the base
 * controller's Awake, it sets three static HydraReelSlotGame settings: dashboard paychart control,
 * drawing the game behind paycharts, and graphics mode 2. Because these are static, they apply
 * beyond this instance.
 */
using UnityEngine;

using SelectRandom = UnityEngine.Random;

using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash
{
	[RequireComponent(typeof(RocketBashSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class RocketBashGameController : SGSlotGameController<RocketBashSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_GraphicsMode = 2;
		}
	}
}
