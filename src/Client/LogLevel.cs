using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Flags of the log levels SGLogger prints; a message prints when its level shares a flag with
	/// the logger's level.
	/// </summary>
	[Flags]
	public enum LogLevel : uint
	{
		Trivial = 1,
		All = uint.MaxValue
	}
}
