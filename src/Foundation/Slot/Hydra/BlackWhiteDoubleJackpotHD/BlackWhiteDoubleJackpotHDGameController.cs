/*
 * Sets up the game controller for the slot game component; on Awake it runs the base setup first,
 * then sets two static HydraReelSlotGame paychart flags.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
{
    [RequireComponent(typeof(BlackWhiteDoubleJackpotHDSlotGame))]
    public class BlackWhiteDoubleJackpotHDGameController: SGSlotGameController<BlackWhiteDoubleJackpotHDSlotGame>
	{  
		protected override void Awake()
		{
			base.Awake();
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true ;
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true ;
        }
    }
}
