/*
 * A Unity component that requires the DoubleBlessingsSlotGame on the same object. On Awake it runs
 * the base setup first and then sets two static HydraReelSlotGame flags, so the dashboard controls
 * the paycharts and the game renders behind them.
 */
using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
    [RequireComponent(typeof(DoubleBlessingsSlotGame))]
    public class DoubleBlessingsGameController : SGSlotGameController<DoubleBlessingsSlotGame>
    {
        protected override void Awake()
        {
            
            base.Awake();
            
                HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
                HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }   
}
