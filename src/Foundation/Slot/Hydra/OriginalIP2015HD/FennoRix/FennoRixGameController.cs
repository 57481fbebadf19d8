namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FennoRix
{
    using BetLayout = RENNOTIA.Foundation.Slot.Hydra.Common.UI.BetLayout;
    using GamePreferenceSerializationData = RENNOTIA.Foundation.Slot.Common.PhantomPreferenceSerializationData<RENNOTIA.Foundation.Slot.Hydra.Base.GamePreferences, RENNOTIA.Foundation.Slot.Hydra.Base.GamePreferencesDefaults, RENNOTIA.Foundation.Slot.Hydra.Base.PreferencesV1, RENNOTIA.Foundation.Slot.Hydra.Base.PreferencesDefault>;

    using UnityEngine;


    /// <summary>
    /// Unity adds a FennoRixSlotGame to the object when this controller is added, so the game
    /// component is always present.
    /// </summary>
    [RequireComponent( typeof( FennoRixSlotGame ) )]
    public class FennoRixGameController : SGSlotGameController<FennoRixSlotGame>
    {
        protected override void Awake()
        {
            // Base Awake runs first, then these static flags are set.
            base.Awake();

            // These are static flags, so they apply to every HydraReelSlotGame in the process, not
            // just this game.
            RENNOTIA.Foundation.Slot.Hydra.Base.HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            RENNOTIA.Foundation.Slot.Hydra.Base.HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
