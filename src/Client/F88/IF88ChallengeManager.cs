using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// What the client offers of the challenges feature: the current set, its state and the
	/// claim, action and analytics calls the challenge views make.
	/// </summary>
	public interface IF88ChallengeManager
	{
		F88ChallengeSetData CurrentChallengeSet { get; }
		int ActiveChallengeCount { get; }
		bool IsFeatureActive { get; }
		bool IsBonusChallengeActive { get; }
		DateTime FeatureEndTime { get; }
		string UniqueID { get; }

		void OpenChallengesPopup(string origin);
		void ClaimChallenge(F88ChallengeData challengeData);
		void ClaimReward();
		void InvokeChallengeAction(F88ChallengeData challengeData);
		int GetChallengeIndex(F88ChallengeData challenge);
		Dictionary<string, object> GetChallengesAnalyticsBaseData(string challengeID = "_", string challengeProgress = "_");
		void SendChallengeSetAnalyticsEvent(string eventType);
		void SendCoinsSourceEvent(long rewardPrize, bool bigReward = false);
	}
}
