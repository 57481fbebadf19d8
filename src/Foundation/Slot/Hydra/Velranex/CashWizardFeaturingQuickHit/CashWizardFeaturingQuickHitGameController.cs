/*
 * After the base Awake, turns on two HydraReelSlotGame config flags for paycharts. Because they
 * are static, they apply process-wide rather than to this controller alone.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWizardFeaturingQuickHit
{
	[RequireComponent(typeof(CashWizardFeaturingQuickHitSlotGame))]
	public class CashWizardFeaturingQuickHitGameController : SGSlotGameController<CashWizardFeaturingQuickHitSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
