// Stand-in of the Crittercism (Apteligent) SDK's platform-neutral entry class `Crittercism` (global namespace).
// Nothing is reported: a handled exception is kept where a caller can read it back.
using System;
using System.Collections.Generic;

public static class Crittercism
{
	public static readonly List<Exception> HandledExceptions = new List<Exception>();

	public static void LogHandledException(Exception e)
	{
		HandledExceptions.Add(e);
	}
}
