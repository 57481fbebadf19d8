namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	/// <summary>
	/// Direction of the free-spin arrow transition of Nine Suns, held in
	/// NineSunsSlotGame._iTransitionDirection. The values are the ones its draw code switches on:
	/// 47 clips the arrow by width on the way in, 46 by height on the way out.
	/// </summary>
	public enum TransitionState
	{
		TRANSITION_OUT = 46,
		TRANSITION_IN = 47
	}
}
