/*
 * Hosts FarEastFortunesSlotGame through the generic SGSlotGameController. After the base Awake, it
 * sets two static HydraReelSlotGame flags, so every user of that type sees them: a dedicated
 * paycharts page, with the game rendered behind it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using RENNOTIA.Foundation.Cloud.Amazon;
using RENNOTIA.Foundation.Services;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.FarEastFortunes
{
    public class FarEastFortunesGameController : SGSlotGameController<FarEastFortunesSlotGame>
    {
        //=================================================
        public FarEastFortunesGameController()
            : base()
        {
        }

        #region -- Unity Lifecycle Events --
        protected override void Awake()
        {
  			base.Awake();

            //This flag enables the dedicated Paycharts page.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true; 
        }    
        #endregion
    }
}
