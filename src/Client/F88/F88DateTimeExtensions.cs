using System;

namespace RENNOTIA.Client.F88
{
	public static class F88DateTimeExtensions
	{
		private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Whole seconds since 1970-01-01 (the time is taken as UTC).
		/// </summary>
		public static long TotalSeconds(this DateTime value)
		{
			return (long)(value - UnixEpoch).TotalSeconds;
		}
	}
}
