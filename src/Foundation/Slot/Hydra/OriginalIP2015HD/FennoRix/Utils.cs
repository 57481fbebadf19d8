namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FennoRix
{
	/// <summary>
	/// Helpers of this game; FennoRixAssetMap names CompuGlobalHashFN in a using alias and calls
	/// no member of it.
	/// </summary>
	public static class Utils
	{
		public static class CompuGlobalHashFN
		{
		}
	}
}
