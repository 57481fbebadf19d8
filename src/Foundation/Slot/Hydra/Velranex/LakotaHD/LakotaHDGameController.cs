/*
 * Sets two static flags on HydraReelSlotGame after the base controller's Awake has run; being
 * static, they apply to every game that reads them, not only this instance.
 */
using UnityEngine;

using RENNOTIA.Foundation.Slot;
using RENNOTIA.Raf.HSM;
using BGL.Conversion;
using Phantom.Foundation.Consts;
using Phantom.Foundation.Unity;
using Raf.Foundation.Diagnostics;
using Velranex.Foundation.Host.Unity;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LakotaHD
{
	public class LakotaHDGameController : SGSlotGameController<LakotaHDSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			// Lakota has custom Paycharts & Background override
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
