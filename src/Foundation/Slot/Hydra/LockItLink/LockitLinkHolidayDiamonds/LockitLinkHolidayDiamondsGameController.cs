using RENNOTIA.Foundation;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockitLinkHolidayDiamonds
{
	/// <summary>
	/// Slot Game Controller class for LockitLinkHolidayDiamonds.
	/// </summary>
	[RequireComponent(typeof(LockitLinkHolidayDiamondsSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockitLinkHolidayDiamondsGameController : SGSlotGameController<LockitLinkHolidayDiamondsSlotGame>
	{
		//---------------------------------------------------------------------------
		// CONSTRUCTOR
		//---------------------------------------------------------------------------
		/// <summary>
		/// Constructor for LockitLinkHolidayDiamondsGameController.
		/// </summary>
		public LockitLinkHolidayDiamondsGameController()
		{
		}

		//---------------------------------------------------------------------------
		// MONOBEHAVIOUR MEMBERS | CLASS AND OBJECT INIT
		//---------------------------------------------------------------------------
		/// <summary>
		/// MonoBehaviour Awake Method loads up variables that are used throughout.
		/// </summary>
		override protected void Awake()
		{
			base.Awake();
			// Sets global configuration flags for paycharts, shared by all instances.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
      		HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
