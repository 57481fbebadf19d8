/*
 * Sets two static HydraReelSlotGame paychart settings after the base controller's Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Unity.IL2CPP.CompilerServices;
#pragma warning disable 649

namespace RENNOTIA.Foundation.Slot.Hydra.ActionBank.ActionBankBlackGoldOnTheDouble
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class ActionBankBlackGoldOnTheDoubleGameController : SGSlotGameController<ActionBankBlackGoldOnTheDoubleSlotGame>
	{
		#region Unity Lifecycle
		protected override void Awake()
		{
			base.Awake();
			// These are static settings, so they apply to HydraReelSlotGame as a whole rather than
			// to this one instance.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
		#endregion
	}
}
