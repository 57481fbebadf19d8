/*
 * Binds the AztecDawn slot game to the shared controller and, after the base Awake, turns on two
 * static HydraReelSlotGame paychart settings.
 */
using UnityEngine;
using RENNOTIA.Phantom;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn
{
[RequireComponent(typeof(AztecDawnSlotGame))]
public class AztecDawnGameController : SGSlotGameController<AztecDawnSlotGame>
{
    public AztecDawnGameController()
    {
    }
    
	protected override void Awake()
	{
		base.Awake();
        HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
        HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
	}
}
}
