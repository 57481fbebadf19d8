namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
	using UnityEngine;
	
	using RENNOTIA;
	using RENNOTIA.Foundation;
	using RENNOTIA.Foundation.Slot;
	using RENNOTIA.Foundation.FeatureManager;
    using RENNOTIA.Streamliner.Phantom;
#if USING_HYDRA_API
	using RENNOTIA.Foundation.HydraAPI;
#endif
	
    public class SpiritOfDragonAndHorseGameController : SGSlotGameController<SpiritOfDragonAndHorseSlotGame>
	{
        public SpiritOfDragonAndHorseGameController()
            : base()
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
