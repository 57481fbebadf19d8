namespace RENNOTIA.Client
{
	using System;

	/// <summary>
	/// The crash-reporting calls the client makes: handled exceptions and breadcrumbs.
	/// </summary>
	public interface ISGCrittercismService
	{
		void LogHandledException(Exception e);
		void LeaveBreadcrumb(string breadcrumb);
	}
}
