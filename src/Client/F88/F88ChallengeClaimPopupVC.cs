/*
 * Popup controller with no members beyond an empty constructor.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class F88ChallengeClaimPopupVC : F88MonoBehaviour
	{
		public F88ChallengeClaimPopupVC()
		{
		}
	}
}
