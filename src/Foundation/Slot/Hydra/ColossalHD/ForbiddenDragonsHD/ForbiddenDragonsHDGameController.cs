namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD
{
    using UnityEngine;

    using Unity.IL2CPP.CompilerServices;

    // :NOTE: Main Game Controller
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class ForbiddenDragonsHDGameController : SGSlotGameController<ForbiddenDragonsHDSlotGame>
    {

        /// <summary>
        /// Parameterless constructor; all setup happens in Awake.
        /// </summary>
        public ForbiddenDragonsHDGameController() { }

        protected override void Awake()
        {
            //base should be first, as thats where we get all the previous values
            base.Awake();
            // L: Setup the HydraReelSlotGame
            
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            // These flags are set after base.Awake so that the values it loads do not overwrite
            // them. The dashboard then drives the paycharts, and the reels stay drawn behind them.
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }

    }
}
