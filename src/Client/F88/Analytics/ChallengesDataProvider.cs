/*
 * Answers challenge analytics keys from the current challenge set at lookup time. Each getter
 * returns null when the manager or the set is absent. The numbered keys map to challenges 1 to 3
 * of the set.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.Analytics
{
	public class ChallengesDataProvider : BaseDataProvider
	{
		#region Dictionaries
		private readonly Dictionary<string, Func<object>> _dataDictionary = new Dictionary<string, Func<object>>
		{
			{"challenges_unique_id", GetChallengesUniqueID},
			{"challenges_set_id", () => GetChallengeSetID()},
			{"big_reward_state", GetChallengeRewardState},
			{"active_progress_bonus", () => GetChallengeActiveBonus()},
			{"challenge_1_state", () => GetChallengeState(1)},
			{"challenge_2_state", () => GetChallengeState(2)},
			{"challenge_3_state", () => GetChallengeState(3)},
			{"challenge_1_progress", () => GetChallengeProgress(1)},
			{"challenge_2_progress", () => GetChallengeProgress(2)},
			{"challenge_3_progress", () => GetChallengeProgress(3)},
		};
		#endregion

		/// <summary>Gets the value of the key.</summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		protected override object GetValue(string key)
		{
			return _dataDictionary[key]();
		}

		
		protected override bool ContainsKey(string key)
		{
			return _dataDictionary != null && _dataDictionary.ContainsKey(key);
		}

		#region private logic
		private static string GetChallengesUniqueID()
		{
			// UniqueID reads the current set, so both the manager and its set must be there.
			return ChallengesValid() ? F88Client.Instance.ChallengeManager.UniqueID : null;
		}
		
		private static int? GetChallengeSetID()
		{
			int? result = null;
			if (ChallengesValid())
			{
				result = F88Client.Instance.ChallengeManager.CurrentChallengeSet.Id;
			}
			return result;
		}

		private static string GetChallengeRewardState()
		{
			string result = null;
			if (ChallengesValid())
			{
				// Takes the state of the first reward in the current set.
				result = F88Client.Instance.ChallengeManager.CurrentChallengeSet.Rewards[0].State;
			}
			return result;
		}

		private static bool? GetChallengeActiveBonus()
		{
			if (F88Client.Instance.ChallengeManager == null)
			{
				return null;
			}
			// Only needs the manager, not a current set.
			return F88Client.Instance.ChallengeManager.IsBonusChallengeActive;
		}

		private static bool ChallengesValid()
		{
			return F88Client.Instance.ChallengeManager != null && F88Client.Instance.ChallengeManager.CurrentChallengeSet != null;
		}

		private static bool ChallengeValid(int challengeNum)
		{
			// Accepts numbers 1 to Length. With two challenges, the challenge_3 keys return null.
			return ChallengesValid() &&
				   F88Client.Instance.ChallengeManager.CurrentChallengeSet.Challenges != null &&
				   challengeNum > 0 &&
				   (challengeNum < F88Client.Instance.ChallengeManager.CurrentChallengeSet.Challenges.Length + 1);
		}

		private static string GetChallengeState(int challengeNum)
		{
			if (!ChallengeValid(challengeNum))
			{
				return null;
			}
			// Keys are 1-based, while the array is 0-based.
			var challenge = F88Client.Instance.ChallengeManager.CurrentChallengeSet.Challenges[challengeNum-1];
			return challenge.State;
		}

		private static int? GetChallengeProgress(int challengeNum)
		{
			if (!ChallengeValid(challengeNum))
			{
				return null;
			}
			var challenge = F88Client.Instance.ChallengeManager.CurrentChallengeSet.Challenges[challengeNum-1];
			// Gives the percent complete, truncated. Current 3 of objective 8 gives 300/8, which
			// becomes 37.
			var result = 100 * challenge.CurrentValue / challenge.ObjectiveValue;
			return (int)result;
		}
		#endregion
	}
}
