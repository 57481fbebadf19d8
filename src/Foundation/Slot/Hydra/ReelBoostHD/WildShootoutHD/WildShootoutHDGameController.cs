/*
 * Game controller for the Wild Shootout HD slot, typed to WildShootoutHDSlotGame. Awake runs the
 * base setup and then turns on the static paycharts dashboard flag; because the flag is static, it
 * applies to every HydraReelSlotGame, not just one instance.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.WildShootoutHD {
    /**
      * Unity3d Game Controller implementation of the WildShootout 
      * custom GC.
     */
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    
    public class WildShootoutHDGameController : SGSlotGameController<WildShootoutHDSlotGame>
    {

        public WildShootoutHDGameController()
        {
        }

        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
        }
    }
}
