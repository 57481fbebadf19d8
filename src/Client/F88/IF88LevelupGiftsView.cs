/*
 * Level-up gifts view contract: set up with a timer token, claim callback and analytics, then
 * updated per gift and level, locked, shown or destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
	public interface IF88LevelupGiftsView
	{
		void Setup(string timerToken, UnityAction<F88LevelupGiftData> giftClaimCallback, F88LevelupGiftsAnalytics analytics);
		void UpdateGiftStatus(F88LevelupGiftData giftData);
		void UpdatePlayerLevel(int level);
		void ToggleVisibility(bool show);
		void LockInterface();
		void UnlockInterface();
		void DestroySelf();

		F88PrioritizedWidget GetPrioritizedWidget();
	}
}
