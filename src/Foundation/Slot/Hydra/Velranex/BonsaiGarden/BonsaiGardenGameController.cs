/*
 * Ties the slot game controller to this game's slot game type. On Awake it runs the base setup,
 * then turns on two paychart settings.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BonsaiGarden
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class BonsaiGardenGameController : SGSlotGameController<BonsaiGardenSlotGame>
    {
		#region Public Methods

        public BonsaiGardenGameController()
		{
		}
		
		#endregion
		
		
		#region Protected Methods
			
        protected override void Awake()
        {
            // Base Awake runs first; both flags are static, so they apply to every
            // HydraReelSlotGame.
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }

		#endregion
	}
}
