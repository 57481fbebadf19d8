/*
 * Disposable level-up gifts model: events for gift updates, unclaimed gifts and a kill signal, a
 * feature set, a starting level, a timer token, and ClaimGift by ID.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using RENNOTIA.Foundation;
using RENNOTIA.Services;
using RENNOTIA.Client.SGTeak;

namespace RENNOTIA.Client.F88
{
	public interface IF88LevelupGiftsModel : IDisposable 
	{
		event Action<List<F88LevelupGiftData>> GiftUpdateEvent;
		event Action<F88LevelupGiftsUnclaimedData> UnclaimedGiftsEvent;
		event Action KillSignalEvent;

		F88LevelupGiftsSetData FeatureSet { get; }
		int PlayerStartingLevel { get; } 
		string TimerToken { get; }

		void ClaimGift(int giftID);
	}
}
