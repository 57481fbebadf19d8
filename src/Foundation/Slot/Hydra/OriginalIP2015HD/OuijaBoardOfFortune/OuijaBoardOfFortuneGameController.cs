/*
 * Configures the game controller for this slot, a typed SGSlotGameController over
 * OuijaBoardOfFortuneSlotGame, by switching on two paychart settings when Unity calls Awake.
 */
#region

using GameModule.HydraSlots;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;
using UnityEngine.Events;

#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
    #region Types and Interfaces

    using UnityEngine;

    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class OuijaBoardOfFortuneGameController : SGSlotGameController<OuijaBoardOfFortuneSlotGame>
    {
        #region Constructors and Destructors

        public OuijaBoardOfFortuneGameController()
        {
        }

        #endregion

        #region Methods

        protected override void Awake()
        {
            base.Awake();

            // These are set after base.Awake, so they hold over anything the base setup assigns.
            // They are assigned on the HydraReelSlotGame type, not on this instance.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }

        #endregion

    }

    #endregion

}
