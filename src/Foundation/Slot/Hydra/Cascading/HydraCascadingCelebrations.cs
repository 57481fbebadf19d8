/*
 * Win celebrations for cascading games, built on HydraSlotCelebrations. The running totals are
 * cleared when a spin starts, and each paid-out credit amount is added to a cascade total. When a
 * PAYOUT event arrives and CheckIfShouldFireBigWin says so, StartBigWin sends the cascade total
 * plus any secondary winnings into the win accumulator. It uses a countup duration chosen from the
 * ratio of the win to the bet per line. bDoingBigWin stays set until StopBigWin,
 * StopCreditCounterLoop or the end of bonus 91 clears it. Listeners registered in
 * AddSlotEventListeners are removed by RemoveSlotEventListeners, so the two calls must be kept
 * paired.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Cascading;

/// <summary>
/// Class that handles Celebration within Cascading slots. Large Lines Win, Bigwins etc.
/// </summary>
public class HydraCascadingCelebrations : HydraSlotCelebrations
{
   /// <summary>
   /// Tier from 1 to 11 chosen by the last GetCountupDuration call; it keeps that value after the
   /// call returns.
   /// </summary>
   protected int iBangupIndex;
   /// <summary>
   /// Sum of the credits passed to HandleSlotPaidOut since the spin started or since the last
   /// StartBigWin.
   /// </summary>
   protected long lTotalWinningsInCascade;
   /// <summary>
   /// Sum of the amounts passed to AddWinningsToAccumulator; StartBigWin adds it to the big win
   /// total and then clears it.
   /// </summary>
   protected long lSecondaryWinnings;
   /// <summary>
   /// True from StartBigWin until StopBigWin or StopCreditCounterLoop runs.
   /// </summary>
   public bool bDoingBigWin;

   public HydraCascadingCelebrations(bool showingCash) : base(showingCash)
   {
      
   }

   protected override void HandleSlotEvent(SlotEvent e)
   {
      // The base class handles the event first; on SPIN_STARTED both totals then go back to zero
      // so a new spin's cascade does not carry over earlier wins.
      base.HandleSlotEvent(e);
      switch (e.eventType)
      {
         case SlotEventTypes.SPIN_STARTED:
            lTotalWinningsInCascade = 0L;
            lSecondaryWinnings = 0L;
            break;
      }
   }

   /// <summary>
   /// Get how long to countup for Totalwin. This function determines a multiplier based on the totalwin and the bangup thresholds and then that is the duration for the countup.
   /// </summary>
   /// <returns>Float</returns>
   protected override float GetCountupDuration(long betAmount, long totalWinAmount)
   {
      float countUpDuration = 0f;
      // The win is expressed in whole multiples of the bet per line, and integer division drops
      // any remainder. For example, a win of 505 at 10 per line gives 50, which passes the "> 41"
      // test and lands on tier 6. A bet per line of zero would throw on this division.
      long winAmount = totalWinAmount / GetBetPerLine();

      iBangupIndex = 0;

      // The tests run from the highest threshold down, so the first match wins. Any ratio from 162
      // up to 10,000,000 gets tier 10, and only ratios above 10,000,000 get tier 11.
      if (winAmount > 10000000L)
      {
         iBangupIndex = 11;
      }
      else if (winAmount > 161L)
      {
         iBangupIndex = 10;
      }
      else if (winAmount > 129L)
      {
         iBangupIndex = 9;
      }
      else if (winAmount > 97L)
      {
         iBangupIndex = 8;
      }
      else if (winAmount > 65L)
      {
         iBangupIndex = 7;
      }
      else if (winAmount > 41L)
      {
         iBangupIndex = 6;
      }
      else if (winAmount > 33L)
      {
         iBangupIndex = 5;
      }
      else if (winAmount > 25L)
      {
         iBangupIndex = 4;
      }
      else if (winAmount > 17L)
      {
         iBangupIndex = 3;
      }
      else if (winAmount > 9L)
      {
         iBangupIndex = 2;
      }
      else
      {
         iBangupIndex = 1;
      }

      // The bet moves the tier by at most one step. With a maximum total bet of 300, a bet of 250
      // is above 200 and raises the tier by one. A bet of 50 is below 100 and lowers it by one.
      // Bets from 100 to 200 leave it unchanged.
      if (betAmount > GetTotalMaxBet() * 0.6666667f)
      {
         iBangupIndex++;
      }
      else if (betAmount < GetTotalMaxBet() * 0.33333334f)
      {
         iBangupIndex--;
      }

      // Keeps the bet-adjusted tier in the range 1..11. For example, tier 1 with a low bet drops
      // to 0 and comes back to 1, and tier 11 with a high bet rises to 12 and comes back to 11.
      if (iBangupIndex <= 0)
      {
         iBangupIndex = 1;
      }
      else if (iBangupIndex > 11)
      {
         iBangupIndex = 11;
      }

      // Tier 1 gives a duration of 0, so small wins get no countup. Every other tier uses the
      // fixed duration listed for it.
      switch (iBangupIndex)
      {
         case 1:
         default:
            countUpDuration = 0f;
            break;
         case 2:
            countUpDuration = 967f;
            break;
         case 3:
            countUpDuration = 1735f;
            break;
         case 4:
            countUpDuration = 2375f;
            break;
         case 5:
            countUpDuration = 5240f;
            break;
         case 6:
            countUpDuration = 7538f;
            break;
         case 7:
            countUpDuration = 11382f;
            break;
         case 8:
            countUpDuration = 10653f;
            break;
         case 9:
            countUpDuration = 12917f;
            break;
         case 10:
            countUpDuration = 16526f;
            break;
         case 11:
            countUpDuration = 20245f;
            break;
      }

      // With insta-spins on, the duration is forced to 0. Either way the result is also kept in
      // fCurrentCountUpDuration.
      fCurrentCountUpDuration = bInstaSpinsEnabled ? 0f : countUpDuration;
      return fCurrentCountUpDuration;
   }

   protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount,SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
   {
      base.HandleSlotPaidOut(gameType, credits, betAmount, denom, bDreamWorld, bDoingFreeSpins, bPaidForSpin);

      // Each paid-out amount is added after the base handling, so the total StartBigWin uses
      // covers every payout of the cascade so far.
      lTotalWinningsInCascade += credits;
   }

   /// <summary>
   /// awards the remaining winnings in the countup
   /// </summary>
   public override long AwardRemainingCredits()
   {
      // Does nothing beyond the base class award.
      return base.AwardRemainingCredits();
   }

   protected override void HandleFreeSpinsStarted(SlotEvent e)
   {
      // This override does not call the base handler. It marks free spins as active itself and
      // then moves the win amount display.
      SetDoingFreeSpins(true);

      if (pSprite_WinAmount != null)
      {
         // The free-spins font and full fade are applied only when that font is loaded. The
         // reposition below runs whenever the sprite exists.
         if (pFont_FS_WinAmount != null)
         {
            pSprite_WinAmount.SetFont(pFont_FS_WinAmount);
            pSprite_WinAmount.SetFadeLevel(1f);
         }

         // Centres the win amount on celebration rectangle 1 and limits its drawn width to that
         // rectangle's width.
         pSprite_WinAmount.SetMidPosition(pList_CelebrationRects[1].Center());
         pSprite_WinAmount.SetDrawWithinWidth(pList_CelebrationRects[1].w);
      }
   }

   protected override void InitThresholdLevels()
   {
      fThresholds[1] = 25.0f;
      // Level 2 is set to 1e24, which is far above anything a long can hold (about 9.2e18), so
      // only the level-1 threshold of 25 can be reached by a win value.
      fThresholds[2] = 1e+024f;
   }


   /// <summary>
   ///Returns true if a big win should be started, used for the cascading games as they handle big wins differently than standard ones.
   /// </summary>
   public virtual bool CheckIfShouldFireBigWin()
   {
      // Returns false here, so HandleSlotPayout starts no big win unless a subclass overrides
      // this.
      return false;
   }

   public override void StopCelebrations()
   {
      base.StopCelebrations();
      // Stops the big win as well, so stopping celebrations also clears bDoingBigWin and stops the
      // big win samples.
      StopBigWin();
   }

   public override void StopCreditCounterLoop()
   {
      base.StopCreditCounterLoop();
      bDoingBigWin = false;
   }

   /// <summary>
   /// Starts big win countup
   /// </summary>
   public virtual void StartBigWin()
   {
      StartBigWinSamples();
      // The accumulator is cleared before the combined total is added. The countup duration is
      // computed from the cascade total alone, not from the secondary winnings.
      m_Accumulator_winAmount.Reset();
      m_Accumulator_winAmount.Add(lTotalWinningsInCascade + lSecondaryWinnings, GetCountupDuration(GetTotalBetAmount(),lTotalWinningsInCascade), PhantomUtil.PhantomGetTimeMS());
      // Both totals are cleared after being handed off, so the next big win counts only the
      // payouts that come after this one.
      lTotalWinningsInCascade = 0;
      lSecondaryWinnings = 0;
      bDoingBigWin = true;
   }

   /// <summary>
   /// Starts the bigwin samples.
   /// </summary>
   public virtual void StartBigWinSamples()
   {
   }

   /// <summary>
   /// Stops the big win samples.
   /// </summary>
   public virtual void StopBigWinSamples()
   {
   }
   
   /// <summary>
   /// Adds winnings to the credit accumulator.
   /// </summary>
   public virtual void AddWinningsToAccumulator(long lAmountToAdd,float fCountupDuration)
   {
      lSecondaryWinnings += lAmountToAdd;
      m_Accumulator_winAmount.Add(lAmountToAdd,fCountupDuration,PhantomUtil.PhantomGetTimeMS());

      // A zero duration pays the accumulator out at once instead of counting up.
      if(fCountupDuration == 0)
      {
         m_Accumulator_winAmount.AwardRemainingCredits();
      }
   }

   /// <summary>
   /// Stops the big win and resets everything.
   /// </summary>
   public virtual void StopBigWin()
   {
      // Stops the samples before clearing the flag.
      StopBigWinSamples();
      bDoingBigWin = false;
   }

   public override void AddSlotEventListeners()
   {
      base.AddSlotEventListeners();
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, HandleSlotPayout);
      // Both handlers are registered here; RemoveSlotEventListeners must remove the same pairs.
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleBonusEnded);
   }

   public override void RemoveSlotEventListeners()
   {
      base.RemoveSlotEventListeners();
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.PAYOUT, HandleSlotPayout);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleBonusEnded);
   }

   protected virtual void HandleSlotPayout(SlotEvent e)
   {
      if (CheckIfShouldFireBigWin())
      {
         StartBigWin();
      }
   }

   protected virtual void HandleBonusEnded(SlotEvent e)
   {
      // The handler expects every BONUS_ENDED event to be a SlotEventBonusEnded. Any other type
      // makes evt null, and reading bonusID then throws.
      SlotEventBonusEnded evt = e as SlotEventBonusEnded;

      //free spins outro has ended.
      if (evt.bonusID == 91)
      {
         StopBigWin();
      }        
   }
}
