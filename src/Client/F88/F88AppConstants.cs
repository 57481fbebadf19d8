namespace RENNOTIA.Client.F88
{
	public static class F88AppConstants
	{
		/// <summary>
		/// The analytics value of a field that does not apply or is not known yet.
		/// </summary>
		public const string ANALYTICS_VALUE_UNKNOWN = "_";
	}
}
