/*
 * Contract for a slot game controller that holds an SGSlotGameInterface, exposes a
 * PlayingException and has OnLoadComplete, along with the spin-phase and game-state enums.
 */
using RENNOTIA.Foundation.Collections;
using SGX.Launcher;
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
  public interface ISGSlotGameController
  {
    SGSlotGameInterface SlotInterface { get; set; }
    Exception PlayingException { get; } 

    void OnLoadComplete();
  }

  public enum SGSlotGameSpinState
  {
    Idle,
    Spinning,
    Stopping,
    SpinningEnded,
    SkillStopping,
    RollingUp,
    Submitting
  }

  public enum SGSlotGameState
  {
    Hidden,
    Normal,
    FreeSpin,
    Bonus,
    AutoSpin,
    /// <summary>
    /// Paychart, Paycharts and PaychartsEnabled are distinct values (5, 6 and 7).
    /// </summary>
    Paychart,
    Paycharts,
    PaychartsEnabled,
  }
}
