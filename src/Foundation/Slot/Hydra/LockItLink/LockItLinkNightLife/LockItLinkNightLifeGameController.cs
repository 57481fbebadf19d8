/*
 * Game controller for LockItLinkNightLifeSlotGame, which RequireComponent makes Unity attach
 * alongside it; after the base Awake it turns on the static CONFIG_DashboardControlsPaycharts
 * setting.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
{
	using UnityEngine;
	using Unity.IL2CPP.CompilerServices;

	[RequireComponent(typeof(LockItLinkNightLifeSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkNightLifeGameController : SGSlotGameController<LockItLinkNightLifeSlotGame>
	{
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
        }
    }//class LockItLinkNightLifeGameController
}//RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
