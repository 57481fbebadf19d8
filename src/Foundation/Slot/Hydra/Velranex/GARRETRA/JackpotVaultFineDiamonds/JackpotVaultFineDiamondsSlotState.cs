namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.JackpotVaultFineDiamonds
{
	/// <summary>
	/// The vault game's slot state. The math model and reel set name it (as JVFDslotState) but
	/// read nothing from it yet.
	/// </summary>
	public static class JackpotVaultFineDiamondsSlotState
	{
	}
}
