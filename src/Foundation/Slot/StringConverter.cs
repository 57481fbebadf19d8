namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Numbers as the text the slot sprites show (plain digits, no grouping).
	/// </summary>
	public static class StringConverter
	{
		public static string ToString(long value)
		{
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
