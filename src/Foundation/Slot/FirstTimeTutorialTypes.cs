/*
 * First-time tutorial prompts. InitialAsylum is pinned to 0 and each later value counts up by one,
 * so inserting a member renumbers every member after it.
 */
using RENNOTIA.Foundation.Collections;
using System.Xml.Serialization;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
  public enum FirstTimeTutorialTypes
  {
    InitialAsylum = 0,
    FirstTimeTownSquare,
    FirstTimeSlotList,
    FirstTimeBadges,
    FirstTimePlayers,
    FirstTimeAfterlife,
    FirstTimeAfterlifeBonusRound,
    FirstTimeBackToLocation,
    FirstTimeGallery,
    FirstTimeMiniGame,
    SecondTimeMiniGame,
    FirstTimeBadgeEarned,
    FirstTimeBatteryFull,
    FirstTimeStats,
    FinalChallengeAwaits,
    FirstTimeBackButton,
    FirstTimeGalleryButton,
    FirstTimeShowPlayerGalleryButton,
    FirstTimeMiniGameMeter,
    InsufficientFunds,
    /// <summary>
    /// None is last with value 20, not 0, so a default-initialized field reads InitialAsylum rather
    /// than None.
    /// </summary>
    None
  }
}
