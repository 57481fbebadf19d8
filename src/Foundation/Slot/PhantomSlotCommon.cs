namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Numbers slot code shares, named so that timings read as multiples (ms).
	/// </summary>
	public static class PhantomSlotCommon
	{
		public const int SC_ONE_THOUSAND = 1000;
	}
}
