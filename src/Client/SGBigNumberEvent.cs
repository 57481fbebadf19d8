using System;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A UnityEvent carrying the player's big-number credits after they change.
	/// </summary>
	[Serializable]
	public class SGBigNumberEvent : UnityEvent<SGBigNumber>
	{
	}
}
