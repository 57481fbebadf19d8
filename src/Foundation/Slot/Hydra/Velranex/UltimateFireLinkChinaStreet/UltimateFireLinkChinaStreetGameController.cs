/*
 * Sets up the game controller for this slot game: the RequireComponent attribute ensures the slot
 * game component exists, and Awake runs the base setup before turning on two static
 * HydraReelSlotGame paychart flags.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    [RequireComponent(typeof(UltimateFireLinkChinaStreetSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class UltimateFireLinkChinaStreetGameController : SGSlotGameController<UltimateFireLinkChinaStreetSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
