/*
 * Game controller that, on Awake, runs the base setup and then sets three shared static display
 * options on HydraReelSlotGame.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
	[RequireComponent (typeof (BeyondOlympusFireSurgeSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BeyondOlympusFireSurgeGameController : SGSlotGameController<BeyondOlympusFireSurgeSlotGame>
	{
		protected override void Awake ()
		{
			base.Awake ();

			// Assigned after base.Awake, so these values win over any set during the base setup.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true; 
			HydraReelSlotGame.CONFIG_GraphicsMode = 2;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
