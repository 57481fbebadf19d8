/*
 * On Awake, after the base controller's own setup, this turns on two static HydraReelSlotGame
 * configuration flags: one for paychart control from the dashboard and one for rendering the game
 * behind paycharts.
 */
using UnityEngine;
using DG.Tweening;
using P31RestKit;
using BladeHD;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRainbows
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class ReelRainbowsGameController : SGSlotGameController<ReelRainbowsSlotGame>
    {
		/// <summary>
		/// Gives a change to do stuff before scene load
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			// Both fields are static, so these settings stay in effect for every HydraReelSlotGame
			// in the process, not just this game.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}


    }
}
