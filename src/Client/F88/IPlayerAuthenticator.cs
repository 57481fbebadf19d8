using System;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Signs the player in (guest or Facebook) and reports success or the error.
	/// </summary>
	public interface IPlayerAuthenticator
	{
		void AuthenticatePlayer(Action onComplete, Action<Exception> onError);
	}
}
