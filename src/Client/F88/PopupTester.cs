/*
 * Test component that builds sample popup data and sends it through the client's Broadcast.
 * RunTest picks the builder by type. The hummingbird collectible type gets collectible-done data,
 * and every other type gets levelup data whose reward holds one section chosen by the switch. The
 * builders only create and return data; nothing happens until RunTest broadcasts it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class PopupTester : F88MonoBehaviour
    {
        /// <summary>
        /// Every value except CollectibleDone_hummingbird names one levelup reward section.
        /// </summary>
        public enum PopupType
        {
            Levelup_credits,
            Levelup_level_daily_bonus,
            Levelup_hourly_bonus,
            Levelup_store_level,
            Levelup_max_bet,
            Levelup_unlocked_slots,
            Levelup_unlocked_lobbies,
            CollectibleDone_hummingbird
        }

        /// <summary>
        /// Serialized UnityEvent that listeners can be wired to in the Unity Inspector.
        /// </summary>
        public UnityEvent OnPopupClose;

        public void RunTest(PopupType type)
        {
            if (type == PopupType.CollectibleDone_hummingbird)
            {
                var collectibleDone = ShowCollectiblePopup();
                Client.Broadcast(collectibleDone);
            }
            else
            {
                // Only levelup types reach this branch, so the switch in ShowLevelupPopup always
                // matches one case.
                F88LevelupFeatureData data = ShowLevelupPopup(type);
                Client.Broadcast(data);
            }
        }

        /// <summary>
        /// Returns two collectible rewards with fixed game IDs, each worth 10,000,000.
        /// </summary>
        F88CollectibleDoneFeatureData ShowCollectiblePopup()
        {
            var data = new F88CollectibleDoneFeatureData
            {
                SortedRewardData = new List<F88CollectibleRewardDataElement>()
                {
                    new F88CollectibleRewardDataElement()
                    {
                        GameID = 510,
                        RewardAmount = 10000000
                    },
                    new F88CollectibleRewardDataElement()
                    {
                        GameID = 538,
                        RewardAmount = 10000000
                    }
                }
            };
            return data;
        }

        F88LevelupFeatureData ShowLevelupPopup(PopupType type)
        {
            // Every levelup sample is level 5 after gaining one level, with no bet amounts.
            var data = new F88LevelupFeatureData();
            data.Level = 5;
            data.GainedLevels = 1;
            data.BetAmounts = null;
            var reward = new F88LevelupRewardData();
            // Exactly one reward section is filled and the others keep their defaults. For
            // example, Levelup_max_bet sets only MaxBet, with NewMaxBet 100000 and Priority 0.
            switch (type)
            {
                case PopupType.Levelup_credits:
                    reward.CreditBonus = new F88LevelupCreditBonusData();
                    reward.CreditBonus.BonusAmount = 100000;
                    reward.CreditBonus.Priority = 0;
                    break;

                case PopupType.Levelup_level_daily_bonus:
                    reward.DailyBonus = new F88LevelupHigherDailyData();
                    reward.DailyBonus.NewBonus = 100000;
                    reward.DailyBonus.Priority = 0;
                    break;

                case PopupType.Levelup_hourly_bonus:
                    reward.HourlyBonus = new F88LevelupHigherHourlyData();
                    reward.HourlyBonus.NewBonusAmount = 10000;
                    reward.HourlyBonus.Priority = 0;
                    break;

                case PopupType.Levelup_store_level:
                    // The store upgrade section sets no Priority. It describes a move from store
                    // level 1 to 2 with a highest bonus of 100.
                    reward.StoreUpgrade = new F88LevelupStoreUpgradeData();
                    reward.StoreUpgrade.HighestBonus = 100;
                    reward.StoreUpgrade.StoreLevel = 2;
                    reward.StoreUpgrade.PreviousStoreLevel = 1;
                    break;

                case PopupType.Levelup_max_bet:
                    reward.MaxBet = new F88LevelupMaxBetData();
                    reward.MaxBet.NewMaxBet = 100000;
                    reward.MaxBet.Priority = 0;
                    break;

                case PopupType.Levelup_unlocked_slots:
                    reward.UnlockedSlots = new F88LevelupUnlockSlotData();
                    // A single unlocked slot with a fixed ID and name.
                    reward.UnlockedSlots.SlotData = new F88LevelupUnlockSlotData.LevelupSlotData[]
                    {
                        new F88LevelupUnlockSlotData.LevelupSlotData()
                        {
                            ID =  288,
                            Name = "88",
                        },
                    };
                    reward.UnlockedSlots.Priority = 0;
                    break;

                case PopupType.Levelup_unlocked_lobbies:
                    reward.UnlockedEpisodes = new F88LevelupEpisodeUnlockData();
                    // An empty array, so the unlocked lobbies sample carries no episode entries.
                    reward.UnlockedEpisodes.EpisodeData = new F88LevelupEpisodeUnlockData.LevelupEpisodeData[]
                    {
                    };
                    reward.UnlockedEpisodes.Priority = 0;
                    break;
            }

            data.RewardData = reward;
            return data;
        }

        /// <summary>
        /// Writes a fixed message to the Unity console.
        /// </summary>
        public void LogTest ()
        {
            Debug.Log("Stuff");
        }
    }
}
