/*
 * Defines the slot event types. Each is a SlotEvent whose constructor sets eventType to one
 * SlotEventTypes value and stores its payload in public fields, and listeners tell events apart by
 * that tag. Where an event has several constructors, omitted values get fixed defaults, so the
 * overload chosen decides what a listener sees. Some events copy or clone what they are given,
 * while others keep the caller's array or list. Several override ToString to print their fields
 * for logging.
 */
using RENNOTIA.Foundation.Slot.Interpreter;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Carries no data beyond its tag, like the other parameterless events below;
    /// SlotEventHideAchievements carries the matching HIDE_ACHIEVEMENTS tag.
    /// </summary>
    public class SlotEventShowAchievements : SlotEvent
    {
        public SlotEventShowAchievements()
        {
            eventType = SlotEventTypes.SHOW_ACHIEVEMENTS;
        }
    }
    
    public class SlotEventHideAchievements : SlotEvent
    {
        public SlotEventHideAchievements()
        {
            eventType = SlotEventTypes.HIDE_ACHIEVEMENTS;
        }
    }

    public class SlotEventChangeDenom : SlotEvent
    {
        /// <summary>
        /// Stored as given with no range check; this event does not override ToString.
        /// </summary>
        public int denom;

        public SlotEventChangeDenom(int denom)
        {
            eventType = SlotEventTypes.CHANGE_DENOM;
            this.denom = denom;
        }
    }

    public class SlotEventChangePaybackOdds : SlotEvent
    {
        /// <summary>
        /// The single flag is the whole payload. The same bDreamWorld name appears in
        /// SlotEventInsertMoney, where it travels with credits and a denomination.
        /// </summary>
        public bool bDreamWorld;

        public SlotEventChangePaybackOdds(bool bDreamWorld)
        {
            eventType = SlotEventTypes.CHANGE_PAYBACK_ODDS;
            this.bDreamWorld = bDreamWorld;
        }
    }

    /// <summary>
    /// The three overloads share the first two values. The text flags default to shown and the text
    /// to empty, so new SlotEventFreeSpinsTriggered(2f, 7) holds the same values as the
    /// four-argument call with true, true.
    /// </summary>
    public class SlotEventFreeSpinsTriggered : SlotEvent
    {
        /// <summary>
        /// No overload checks that the time is positive or that the bonus ID has any particular
        /// value.
        /// </summary>
        public float fTimeToShowTriggered;
        public int uniqueBonusID;
        public bool bShowTriggeredText;
        public bool bShowFreeSpinsRemainingText;
        /// <summary>
        /// Left empty unless the five-argument overload supplies a text; the shorter overloads
        /// never touch it.
        /// </summary>
        public string triggeredText = string.Empty;

        public SlotEventFreeSpinsTriggered(float triggeredTime, int bonusID)
        {
            eventType = SlotEventTypes.FREE_SPINS_TRIGGERED;
            fTimeToShowTriggered = triggeredTime;
            uniqueBonusID = bonusID;
            // The two-argument overload shows both texts by default.
            bShowTriggeredText = true;
            bShowFreeSpinsRemainingText = true;
        }

        /// <summary>
        /// Same as the two-argument overload, except that the caller picks each text flag;
        /// triggeredText keeps its empty initializer.
        /// </summary>
        public SlotEventFreeSpinsTriggered( float triggeredTime, int bonusID, bool showTriggeredTextInfo, bool showTheFreeSpinsRemaining )
        {
            eventType = SlotEventTypes.FREE_SPINS_TRIGGERED;
            fTimeToShowTriggered = triggeredTime;
            uniqueBonusID = bonusID;
            bShowTriggeredText = showTriggeredTextInfo;
            bShowFreeSpinsRemainingText = showTheFreeSpinsRemaining;
        }

        public SlotEventFreeSpinsTriggered( float triggeredTime, int bonusID, bool showTriggeredTextInfo, bool showTheFreeSpinsRemaining, string triggeredText )
        {
            eventType = SlotEventTypes.FREE_SPINS_TRIGGERED;
            fTimeToShowTriggered = triggeredTime;
            uniqueBonusID = bonusID;
            bShowTriggeredText = showTriggeredTextInfo;
            bShowFreeSpinsRemainingText = showTheFreeSpinsRemaining;
            this.triggeredText = triggeredText;
        }

        /// <summary>
        /// triggeredText goes to Format as is, so a null from the five-argument overload prints as
        /// empty. The float is printed in the current culture, for example 1.5 or 1,5.
        /// </summary>
        public override string ToString()
        {
            return string.Format( "[SlotEventFreeSpinsTriggered]: Time To Show Triggered: {0}, Bonus ID: {1}, Show Triggered Text: {2}, Show Free Spins Remaining Text: {3}, Triggered Text: {4}",
                                        fTimeToShowTriggered.ToString(),
                                        uniqueBonusID.ToString(),
                                        bShowTriggeredText.ToString(),
                                        bShowFreeSpinsRemainingText.ToString(),
                                        triggeredText );
        }
    }

    /// <summary>
    /// The five overloads fill different subsets of the fields. For example, new
    /// SlotEventSpinStarted(25, 2, false) leaves numberOfPaylines and both totals at 0. The
    /// nine-argument form sets the totals but still leaves bWaitForClient false and
    /// interpreterSpinData null.
    /// </summary>
    public class SlotEventSpinStarted : SlotEvent
    {
        public long linesPlayed;
        public long creditsPerLine;
        public long maxCreditsPerLine;
        public long totalMaxBetAmount;
        public long totalBetAmount;
        public int numberOfPaylines;
        public bool bFreeSpin;
        public long featureBet;
        public long linesPerCredit;
        public bool bDisplayBonusReelsInPlay;
        /// <summary>
        /// True by default, so every overload but the longest shows the triggered text.
        /// </summary>
        public bool bShowTriggeredInfoText = true;
        public string triggeredText = string.Empty;
        /// <summary>
        /// Only the longest overload sets interpreterSpinData, bWaitForClient and the
        /// triggered-text pair; the others keep null, false and the initializer values.
        /// </summary>
        public InterpreterSpinData interpreterSpinData;
        public bool bWaitForClient;

        public SlotEventSpinStarted(long linesPlayed, long creditsPerLine, bool bFreeSpin)
        {
            eventType = SlotEventTypes.SPIN_STARTED;
            this.linesPlayed = linesPlayed;
            this.creditsPerLine = creditsPerLine;
            this.bFreeSpin = bFreeSpin;
            featureBet = 0;
            // In the shorter overloads linesPerCredit defaults to 1 and featureBet to 0.
            // maxCreditsPerLine and numberOfPaylines are 0, and totalBetAmount and
            // totalMaxBetAmount keep the long default of 0, so a listener cannot tell an unset
            // total from a real zero.
            linesPerCredit = 1;
            maxCreditsPerLine = 0;
            numberOfPaylines = 0;
            bDisplayBonusReelsInPlay = true;
        }

        /// <summary>
        /// Same as the three-argument overload, except that featureBet and linesPerCredit come from
        /// the caller; the totals, maxCreditsPerLine and numberOfPaylines stay 0.
        /// </summary>
        public SlotEventSpinStarted(long linesPlayed, long creditsPerLine, bool bFreeSpin, long featureBet, long linesPerCredit)
        {
            eventType = SlotEventTypes.SPIN_STARTED;
            this.linesPlayed = linesPlayed;
            this.creditsPerLine = creditsPerLine;
            this.bFreeSpin = bFreeSpin;
            this.featureBet = featureBet;
            this.linesPerCredit = linesPerCredit;
            maxCreditsPerLine = 0;
            numberOfPaylines = 0;
            bDisplayBonusReelsInPlay = true;
        }

        /// <summary>
        /// This overload leaves the triggered text at its initializer defaults: shown, with an
        /// empty string.
        /// </summary>
        public SlotEventSpinStarted(long linesPlayed, int numOfPaylines, long creditsPerLine, long maxCreditsPerLine, long totalBet, long maxTotalBet, bool bFreeSpin, long featureBet, long linesPerCredit)
        {
            eventType = SlotEventTypes.SPIN_STARTED;
            this.linesPlayed = linesPlayed;
            // numOfPaylines is the second argument even though creditsPerLine comes right after
            // it. The long bet values that follow it can be swapped by a caller without a compile
            // error.
            this.numberOfPaylines = numOfPaylines;
            this.creditsPerLine = creditsPerLine;
            // Both totals are stored as given. Nothing checks that totalBet is at most maxTotalBet
            // or compares it with linesPlayed times creditsPerLine, so 25 lines at 2 credits with
            // totalBet 40 is stored as 40.
            totalBetAmount = totalBet;
            totalMaxBetAmount = maxTotalBet;
            this.bFreeSpin = bFreeSpin;
            this.featureBet = featureBet;
            this.linesPerCredit = linesPerCredit;
            this.maxCreditsPerLine = maxCreditsPerLine;
            bDisplayBonusReelsInPlay = true;
        }

        public SlotEventSpinStarted( long linesPlayed, long creditsPerLine, bool bFreeSpin, long featureBet, long linesPerCredit, bool bSlotUsesBonusReelSet )
        {
            eventType = SlotEventTypes.SPIN_STARTED;
            this.linesPlayed = linesPlayed;
            this.creditsPerLine = creditsPerLine;
            this.bFreeSpin = bFreeSpin;
            this.featureBet = featureBet;
            this.linesPerCredit = linesPerCredit;
            maxCreditsPerLine = 0;
            numberOfPaylines = 0;
            bDisplayBonusReelsInPlay = bSlotUsesBonusReelSet;
        }

        /// <summary>
        /// interpreterSpinData is optional and defaults to null, but bWaitForClient must always be
        /// given, even when no spin data is passed.
        /// </summary>
        public SlotEventSpinStarted(long linesPlayed, int numOfPaylines, long creditsPerLine, long maxCreditsPerLine, long totalBet, long maxTotalBet, bool bFreeSpin, long featureBet, long linesPerCredit, bool bShowText, string spinText, bool bWaitForClient, InterpreterSpinData interpreterSpinData = null)
        {
            eventType = SlotEventTypes.SPIN_STARTED;
            this.linesPlayed = linesPlayed;
            this.numberOfPaylines = numOfPaylines;
            this.creditsPerLine = creditsPerLine;
            totalBetAmount = totalBet;
            totalMaxBetAmount = maxTotalBet;
            this.bFreeSpin = bFreeSpin;
            this.featureBet = featureBet;
            this.linesPerCredit = linesPerCredit;
            this.maxCreditsPerLine = maxCreditsPerLine;
            // Bonus reels are always marked as in play here. Only the overload that takes
            // bSlotUsesBonusReelSet can turn them off.
            bDisplayBonusReelsInPlay = true;
            bShowTriggeredInfoText = bShowText;
            // The spin text is stored as passed. A null here makes ToString throw, because
            // ToString calls triggeredText.ToString().
            triggeredText = spinText;
            this.interpreterSpinData = interpreterSpinData;
            this.bWaitForClient = bWaitForClient;
        }

        /// <summary>
        /// Prints every field across three lines split by \n, so totals that an overload left unset
        /// show as 0. A missing interpreterSpinData prints as the literal text null and is not
        /// called into.
        /// </summary>
        public override string ToString()
        {
            return string.Format( "[SlotEventSpinStarted] Lines Played - {0}," +
                                 " Credits Per Line - {1}, Max Credits Per Line - {2}, Total Max Bet Amount - {3}\n" +
                                 "Total Bet Amount - {4}, Number of Paylines - {5}, Free Spin - {6}, Feature Bet - {7}," +
                                 " Lines Per Credit - {8}, Bonus Reels - {9}\n" +
                                 "Show Triggered Text - {10}, Triggered Text - {11}, Wait for Client - {12}, Interpreter Spin Data = {13}",
                                linesPlayed.ToString(),
                                creditsPerLine.ToString(),
                                maxCreditsPerLine.ToString(),
                                totalMaxBetAmount.ToString(),
                                totalBetAmount.ToString(),
                                numberOfPaylines.ToString(),
                                bFreeSpin.ToString(),
                                featureBet.ToString(),
                                linesPerCredit.ToString(),
                                bDisplayBonusReelsInPlay.ToString(),
                                bShowTriggeredInfoText.ToString(),
                                triggeredText.ToString(),
                                bWaitForClient.ToString(),
                                interpreterSpinData != null ? interpreterSpinData.ToString() : "null"
                                );
        }
    }

    /// <summary>
    /// Has no payload, so the bet values of a spin are carried only by SlotEventSpinStarted.
    /// </summary>
    public class SlotEventSpinEnded : SlotEvent
    {
        public SlotEventSpinEnded()
        {
            eventType = SlotEventTypes.SPIN_ENDED;
        }
    }

    public class SlotEventLeaveMachine : SlotEvent
    {
        /// <summary>
        /// Stored as given without a range check. SlotEventPayout also carries a gameType, where -1
        /// marks that none was given.
        /// </summary>
        public int nextGameType;

        public SlotEventLeaveMachine( int nextGameType )
        {
            eventType = SlotEventTypes.LEAVE_MACHINE;
            this.nextGameType = nextGameType;
        }

        public override string ToString()
        {
            return string.Format( "[SlotEventLeaveMachine]: Next Game Type: {0}", nextGameType.ToString() );
        }
    }

    public class SlotEventInsertMoney : SlotEvent
    {
        /// <summary>
        /// credits and denom are kept side by side and are never combined in this class.
        /// </summary>
        public long credits;
        public int denom;
        public bool bDreamWorld;
        public bool bIsDelta;

        public SlotEventInsertMoney(long creditsToPutIn, int denom, bool bDreamWorld)
        {
            eventType = SlotEventTypes.INSERT_MONEY;
            this.credits = creditsToPutIn;
            this.denom = denom;
            this.bDreamWorld = bDreamWorld;
            // By default the credits are treated as a delta rather than an absolute amount. Use
            // the four-argument overload to send an absolute value.
            bIsDelta = true;
        }

        public SlotEventInsertMoney(long creditsToPutIn, int denom, bool bDreamWorld, bool bIsDelta)
        {
            eventType = SlotEventTypes.INSERT_MONEY;
            this.credits = creditsToPutIn;
            this.denom = denom;
            this.bDreamWorld = bDreamWorld;
            this.bIsDelta = bIsDelta;
        }

        /// <summary>
        /// Prints all four fields, including the delta flag, so a log line shows whether credits
        /// was sent as a change or as a total.
        /// </summary>
        public override string ToString()
        {
            return string.Format( "[SlotEventInsertMoney]: Credits: {0}, Denomination: {1}, Dream World: {2}, Is Delta: {3}",
                                        credits.ToString(),
                                        denom.ToString(),
                                        bDreamWorld.ToString(),
                                        bIsDelta.ToString()
                                      );
        }
    }

    /// <summary>
    /// Neither this event nor SlotEventLosingSpin carries an amount; credit amounts travel in
    /// events such as SlotEventPayout and SlotEventScatterPay.
    /// </summary>
    public class SlotEventWinningSpin : SlotEvent
    {
        public SlotEventWinningSpin()
        {
            eventType = SlotEventTypes.WINNING_SPIN;
        }
    }

    public class SlotEventLosingSpin : SlotEvent
    {
        public SlotEventLosingSpin()
        {
            eventType = SlotEventTypes.LOSING_SPIN;
        }
    }

    public class SlotEventFreeSpinsStarted : SlotEvent
    {
        /// <summary>
        /// Defaults to 0 when no offset is given.
        /// </summary>
        public long iFreeSpinWinOffset;

        public SlotEventFreeSpinsStarted()
        {
            eventType = SlotEventTypes.FREE_SPINS_STARTED;
            iFreeSpinWinOffset = 0;
        }

        public SlotEventFreeSpinsStarted( long lFreeSpinWinOffset )
        {
            eventType = SlotEventTypes.FREE_SPINS_STARTED;
            iFreeSpinWinOffset = lFreeSpinWinOffset;
        }

        public override string ToString()
        {
            return string.Format( "[SlotEventFreeSpinsStarted]: Free Spin Win Offset: {0}", iFreeSpinWinOffset.ToString() );
        }
    }

    /// <summary>
    /// Each overload adds one value in a fixed order: HUD flag, bonus ID, text flag, text. For
    /// example, new SlotEventBonusStarted(false, 4) sets bHideHUDItems false and bonusID 4, and
    /// still shows an empty triggered text.
    /// </summary>
    public class SlotEventBonusStarted : SlotEvent
    {
        /// <summary>
        /// Only the parameterless overload sets this to true by itself; every other overload takes
        /// the choice from the caller.
        /// </summary>
        public bool bHideHUDItems;
        public int bonusID;
        public bool bShowTriggeredInfoText;
        /// <summary>
        /// Only the four-argument overload replaces this empty default.
        /// </summary>
        public string triggeredText = string.Empty;

        public SlotEventBonusStarted()
        {
            eventType = SlotEventTypes.BONUS_STARTED;
            bHideHUDItems = true;
            // A bonusID of -1 means that no bonus ID was given. This holds for the overloads
            // without a bonusID parameter.
            bonusID = -1;
            bShowTriggeredInfoText = true;
        }

        public SlotEventBonusStarted(bool bHideHUD)
        {
            eventType = SlotEventTypes.BONUS_STARTED;
            bHideHUDItems = bHideHUD;
            bonusID = -1;
            bShowTriggeredInfoText = true;
        }

        public SlotEventBonusStarted(bool bHideHUD, int bonusID)
        {
            eventType = SlotEventTypes.BONUS_STARTED;
            bHideHUDItems = bHideHUD;
            this.bonusID = bonusID;
            bShowTriggeredInfoText = true;
        }

        public SlotEventBonusStarted(bool bHideHUD, int bonusID, bool bShowTriggerdText)
        {
            eventType = SlotEventTypes.BONUS_STARTED;
            bHideHUDItems = bHideHUD;
            this.bonusID = bonusID;
            bShowTriggeredInfoText = bShowTriggerdText;
        }

        public SlotEventBonusStarted(bool bHideHUD, int bonusID, bool bShowTriggerdText, string triggeredText)
        {
            eventType = SlotEventTypes.BONUS_STARTED;
            bHideHUDItems = bHideHUD;
            this.bonusID = bonusID;
            bShowTriggeredInfoText = bShowTriggerdText;
            this.triggeredText = triggeredText;
        }

        /// <summary>
        /// Unlike SlotEventFreeSpinsTriggered, this ToString calls triggeredText.ToString(), so a
        /// null passed to the four-argument overload makes ToString throw.
        /// </summary>
        public override string ToString()
        {
            return string.Format( "[SlotEventBonusStarted]: Hide HUD: {0}, Bonus ID: {1}, Show Triggered Info Text: {2}, Triggered Text: {3}",
                                        bHideHUDItems.ToString(),
                                        bonusID.ToString(),
                                        bShowTriggeredInfoText.ToString(),
                                        triggeredText.ToString()
                                     );
        }
    }

    public class SlotEventChangePaylinesBet : SlotEvent
    {
        public bool bIncreasedBet;
        /// <summary>
        /// Stored as given and not compared with any earlier value, so bIncreasedBet is whatever
        /// the sender states.
        /// </summary>
        public long paylinesBet;

        public SlotEventChangePaylinesBet(long paylinesBetCount)
        {
            eventType = SlotEventTypes.CHANGE_PAYLINES_BET;
            paylinesBet = paylinesBetCount;
            // This overload assumes an increase. Pass bIncreaseBet to report a decrease.
            bIncreasedBet = true;
        }

        public SlotEventChangePaylinesBet(long paylinesBetCount, bool bIncreaseBet)
        {
            eventType = SlotEventTypes.CHANGE_PAYLINES_BET;
            paylinesBet = paylinesBetCount;
            bIncreasedBet = bIncreaseBet;
        }
    }

    public class SlotEventVetoHasBeenCalled : SlotEvent
    {
        /// <summary>
        /// Has no payload; its VETO_HAS_BEEN_CALLED tag is the only thing a listener can read from
        /// it.
        /// </summary>
        public SlotEventVetoHasBeenCalled()
        {
            eventType = SlotEventTypes.VETO_HAS_BEEN_CALLED;
        }
    }

    public class SlotEventChangeCoinsBet : SlotEvent
    {
        /// <summary>
        /// Mirrors SlotEventChangePaylinesBet for the coin bet: the value is stored as given, and
        /// the direction flag is not derived from it.
        /// </summary>
        public long coinsBet;
        public bool bIncreasedBet;

        public SlotEventChangeCoinsBet(long coinsBet)
        {
            eventType = SlotEventTypes.CHANGE_COINS_BET;
            this.coinsBet = coinsBet;
            // This overload assumes an increase. Pass bIncreasedBet to report a decrease.
            bIncreasedBet = true;
        }

        public SlotEventChangeCoinsBet(long coinsBet, bool bIncreasedBet)
        {
            eventType = SlotEventTypes.CHANGE_COINS_BET;
            this.coinsBet = coinsBet;
            this.bIncreasedBet = bIncreasedBet;
        }
    }

    public class SlotEventSpinCorrection : SlotEvent
    {
        /// <summary>
        /// The delta is signed and may be negative or zero; nothing here checks its sign or size.
        /// </summary>
        public SlotEventSpinCorrection( long lCreditAdjustmentDelta )
        {
            eventType = SlotEventTypes.SPIN_CORRECTION;
            CreditAdjustmentDelta = lCreditAdjustmentDelta;
        }

        /// <summary>
        /// The delta is fixed at construction by the private setter.
        /// </summary>
        public long CreditAdjustmentDelta { get; private set; }
    }

    public class SlotEventSpinCorrectionAcknowledged : SlotEvent
    {
        /// <summary>
        /// Has no payload; it only carries the SPIN_CORRECTION_ACK tag, which pairs by name with
        /// SlotEventSpinCorrection.
        /// </summary>
        public SlotEventSpinCorrectionAcknowledged()
        {
            eventType = SlotEventTypes.SPIN_CORRECTION_ACK;
        }
    }

    public class SlotEventReadyForNewSpin : SlotEvent
    {
        public long creditsIn;
        public int denom;
        private string _sSpinSeed;
        public bool bEarlySubmission;

        /// <summary>
        /// The seed is kept in a private field behind a getter, and the save state has a private
        /// setter, so neither can change after construction. ToString prints only the credits and
        /// the denomination.
        /// </summary>
        public SlotEventReadyForNewSpin( long creditsIn, int denom, string sLastSeedUsed, string sSlotSaveState = null, bool bEarlySubmission = false)
        {
            eventType = SlotEventTypes.READY_FOR_NEW_SPIN;
            this.creditsIn = creditsIn;
            this.denom = denom;
            // The early-submission flag and the save state are optional, so a caller who passes
            // only the first three arguments gets false and null.
            this.bEarlySubmission = bEarlySubmission;
            // A null seed is accepted, and SpinSeed then returns null.
            _sSpinSeed = sLastSeedUsed;
            SlotSaveState = sSlotSaveState;
        }

        public string SpinSeed{ get { return _sSpinSeed; } }

        public string SlotSaveState { get; private set; }

        public override string ToString()
        {
            return string.Format( "[SlotEventReadyForNewSpin]: Credits In: {0}, Denomination: {1}",
                                        creditsIn.ToString(),
                                        denom.ToString()
                                      );
        }
    }

    public class SlotEventRecordSlotAnalytics : SlotEvent
    {
        /// <summary>
        /// The field is public, so a listener can still swap or change the cloned object; the clone
        /// only shields the event from later edits to the sender's object.
        /// </summary>
        public HydraSlotAnalytics pAnalytics;

        public SlotEventRecordSlotAnalytics( HydraSlotAnalytics pAnalyticsIn )
        {
            eventType = SlotEventTypes.RECORD_ANALYTICS;
            // Clones the analytics so that later changes to the caller's object do not reach this
            // event after it is queued. A null argument throws here.
            pAnalytics = pAnalyticsIn.Clone();
        }
    }

    public class SlotEventLinePay : SlotEvent
    {
        /// <summary>
        /// Never set by the constructor, so it stays 0 unless the sender assigns it after
        /// construction.
        /// </summary>
        public int lineID;
        public int symbolRank;
        public int symbolCount;
        public bool bDoingFreeSpins;

        /// <summary>
        /// Carries no credit amount, unlike SlotEventScatterPay, and bDoingFreeSpins defaults to
        /// false when it is omitted.
        /// </summary>
        public SlotEventLinePay(int symbolRank, int symbolCount, bool bDoingFreeSpins = false)
        {
            eventType = SlotEventTypes.LINE_PAY;
            this.symbolRank = symbolRank;
            this.symbolCount = symbolCount;
            this.bDoingFreeSpins = bDoingFreeSpins;
        }
    }

    public class SlotEventScatterPay : SlotEvent
    {
        public int symbolCount;
        public bool bDoingFreeSpins;
        public long credits;

        /// <summary>
        /// All three values are required here, including bDoingFreeSpins, which SlotEventLinePay
        /// makes optional.
        /// </summary>
        public SlotEventScatterPay(int symbolCount, bool bDoingFreeSpins, long credits)
        {
            eventType = SlotEventTypes.SCATTER_PAY;
            this.symbolCount = symbolCount;
            this.bDoingFreeSpins = bDoingFreeSpins;
            this.credits = credits;
        }
    }

    public class SlotEventPayout : SlotEvent
    {
        public long creditsPaid;
        public long creditsBet;
        public int denom;
        public bool bDreamWorldOdds;
        public bool bDoingFreeSpins;
        public bool bPaidForSpin;
        public bool bEarlySubmission;
        public int gameType;
        private string _sLastSeedUsed;
        /// <summary>
        /// Public, and set only by the longer overloads through an optional parameter; the short
        /// overload sets it to null.
        /// </summary>
        public InterpreterSpinData interpreterSpinData;

        /// <summary>
        /// The seed and save state are stored as given and exposed through read-only properties, so
        /// they cannot be replaced after construction. A null save state is allowed and is passed
        /// on unchanged.
        /// </summary>
        public SlotEventPayout(long creditsWon, long creditsBet, string sLastSeedUsed, string sSlotSaveState = null)
        {
            eventType = SlotEventTypes.PAYOUT;
            this.creditsPaid = creditsWon;
            this.creditsBet = creditsBet;
            // This overload always sets denom to 500 and gameType to -1, and it leaves dream-world
            // odds, free spins and early submission off. Use a longer overload when any of these
            // must carry real values.
            this.denom = 500;
            this.bDreamWorldOdds = false;
            this.bDoingFreeSpins = false;
            this.bEarlySubmission = false;
            // bPaidForSpin and gameType are each set twice below. The second assignment stores the
            // same value, so removing either pair leaves the result unchanged.
            bPaidForSpin = true;
            gameType = -1;
            bPaidForSpin = true;
            gameType = -1;
            _sLastSeedUsed = sLastSeedUsed;
            SlotSaveState = sSlotSaveState;
            interpreterSpinData = null;
        }

        /// <summary>
        /// Unlike the short overload, this one takes denom, the dream-world and free-spin flags and
        /// bPaidForSpin from the caller, so bPaidForSpin can be false here, which the short
        /// overload never allows.
        /// </summary>
        public SlotEventPayout(long creditsWon, long creditsBet, int denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin, string sLastSeedUsed, string sSlotSaveState = null, bool bEarlySubmission = false, InterpreterSpinData interpreterSpinData = null)
        {
            eventType = SlotEventTypes.PAYOUT;
            this.creditsPaid = creditsWon;
            this.creditsBet = creditsBet;
            this.denom = denom;
            this.bDreamWorldOdds = bDreamWorld;
            this.bDoingFreeSpins = bDoingFreeSpins;
            this.bEarlySubmission = bEarlySubmission;
            this.bPaidForSpin = bPaidForSpin;
            // This overload never carries a game type, so gameType stays -1. Use the overload that
            // takes gameType first to set it.
            gameType = -1;
            _sLastSeedUsed = sLastSeedUsed;
            SlotSaveState = sSlotSaveState;
            this.interpreterSpinData = interpreterSpinData;
        }

        /// <summary>
        /// Told apart from the previous overload by position: here an int gameType comes first and
        /// denom moves to fourth place. With seven or more arguments, a bool in fourth place picks
        /// the previous overload and an int picks this one.
        /// </summary>
        public SlotEventPayout( int gameType, long creditsWon, long creditsBet, int denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin, string sLastSeedUsed, string sSlotSaveState = null, bool bEarlySubmission = false, InterpreterSpinData interpreterSpinData = null)
        {
            eventType = SlotEventTypes.PAYOUT;
            this.creditsPaid = creditsWon;
            this.creditsBet = creditsBet;
            this.denom = denom;
            this.bDreamWorldOdds = bDreamWorld;
            this.bDoingFreeSpins = bDoingFreeSpins;
            this.bEarlySubmission = bEarlySubmission;
            this.bPaidForSpin = bPaidForSpin;
            this.gameType = gameType;
            _sLastSeedUsed = sLastSeedUsed;
            SlotSaveState = sSlotSaveState;
            this.interpreterSpinData = interpreterSpinData;
        }

        /// <summary>
        /// A read-only view of the seed given at construction; it may be null.
        /// </summary>
        public string LastSeedUsed { get { return _sLastSeedUsed; } }

        public string SlotSaveState { get; private set; }

        /// <summary>
        /// The log line leaves out bEarlySubmission and interpreterSpinData.
        /// </summary>
        public override string ToString()
        {
            // _sLastSeedUsed and SlotSaveState are passed to Format directly. A null in either one
            // formats as an empty string rather than throwing.
            return string.Format( "[SlotEventPayout]: Credits Paid: {0}, Credits Bet: {1}, Denomination: {2}, Dream World: {3}, Doing Free Spins: {4}, Paid For Spin: {5}, Game Type: {6}, Last Seed: {7}, New Slot Save State: {8}",
                                        creditsPaid.ToString(),
                                        creditsBet.ToString(),
                                        denom.ToString(),
                                        bDreamWorldOdds.ToString(),
                                        bDoingFreeSpins.ToString(),
                                        bPaidForSpin.ToString(),
                                        gameType.ToString(),
                                        _sLastSeedUsed,
                                        SlotSaveState
                                      );
        }
    }

    /// <summary>
    /// Holds the same first six values as SlotEventPayout but no seed, save state, game type or
    /// spin data, and it does not override ToString.
    /// </summary>
    public class SlotEventStartPayouts : SlotEvent
    {
        public long creditsPaid;
        public long creditsBet;
        public int denom;
        public bool bDreamWorldOdds;
        public bool bDoingFreeSpins;
        public bool bPaidForSpin;

        /// <summary>
        /// Every argument is required, and creditsWon is stored in creditsPaid, as in
        /// SlotEventPayout.
        /// </summary>
        public SlotEventStartPayouts(long creditsWon, long creditsBet, int denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
        {
            eventType = SlotEventTypes.START_PAYOUTS;
            this.creditsPaid = creditsWon;
            this.creditsBet = creditsBet;
            this.denom = denom;
            this.bDreamWorldOdds = bDreamWorld;
            this.bDoingFreeSpins = bDoingFreeSpins;
            this.bPaidForSpin = bPaidForSpin;
        }
    }

    public class SlotEventFreeSpinsEnded : SlotEvent
    {
        /// <summary>
        /// Sets the fields before eventType. The order does not matter, because every assignment is
        /// independent.
        /// </summary>
        public SlotEventFreeSpinsEnded(long credits, int denom, bool bDreamWorld, int bonusID)
        {
            creditsPaid = credits;
            this.denom = denom;
            this.bDreamWorldOdds = bDreamWorld;
            // Every argument is required, so unlike SlotEventBonusStarted there is no -1 default
            // for bonusID here.
            this.bonusID = bonusID;
            eventType = SlotEventTypes.FREE_SPINS_ENDED;
        }

        public long creditsPaid;
        public int denom;
        public bool bDreamWorldOdds;
        public int bonusID;

        public override string ToString()
        {
            return string.Format( "[SlotEventFreeSpinsEnded]: Credits Paid: {0}, Denomination: {1}, Dream World: {2}, Bonus ID: {3}",
                                        creditsPaid.ToString(),
                                        denom.ToString(),
                                        bDreamWorldOdds.ToString(),
                                        bonusID.ToString()
                                      );
        }
    }

    public class SlotEventBonusEnded : SlotEvent
    {
        /// <summary>
        /// Takes the same values as SlotEventFreeSpinsEnded plus bDoingFreeSpins; all are required
        /// and all are printed by ToString.
        /// </summary>
        public SlotEventBonusEnded(long credits, int denom, bool bDreamWorld, bool bDoingFreeSpins, int bonusID)
        {
            creditsPaid = credits;
            this.denom = denom;
            this.bDreamWorldOdds = bDreamWorld;
            this.bDoingFreeSpins = bDoingFreeSpins;
            this.bonusID = bonusID;
            eventType = SlotEventTypes.BONUS_ENDED;
        }

        public long creditsPaid;
        public int denom;
        public bool bDreamWorldOdds;
        public bool bDoingFreeSpins;
        public int bonusID;

        public override string ToString()
        {
            return string.Format( "[SlotEventBonusEnded]: Credits Paid: {0}, Denomination: {1}, Dream World: {2}, Doing Free Spins: {3}, Bonus ID: {4}",
                                        creditsPaid.ToString(),
                                        denom.ToString(),
                                        bDreamWorldOdds.ToString(),
                                        bDoingFreeSpins.ToString(),
                                        bonusID.ToString()
                                      );
        }
    }

    public class SlotEventShowPaycharts : SlotEvent
    {
        /// <summary>
        /// No payload; SlotEventClosePaycharts carries the matching CLOSE_PAYCHARTS tag.
        /// </summary>
        public SlotEventShowPaycharts()
        {
            eventType = SlotEventTypes.SHOW_PAYCHARTS;
        }
    }

    public class SlotEventClosePaycharts : SlotEvent
    {
        public SlotEventClosePaycharts()
        {
            eventType = SlotEventTypes.CLOSE_PAYCHARTS;
        }
    }

    public class SlotEventForcePlayerHUDBankroll : SlotEvent
    {
        /// <summary>
        /// Stored as given, with no check for a negative value.
        /// </summary>
        public long playerRoll;

        public SlotEventForcePlayerHUDBankroll(long bankroll)
        {
            eventType = SlotEventTypes.FORCE_PLAYER_HUD_BANKROLL;
            playerRoll = bankroll;
        }
    }

    public class SlotEventChangeBetWarningDecision : SlotEvent
    {
        public bool bChange;
        public SlotBetChangeTypes betChangeType;
        /// <summary>
        /// Kept even when bChange is false; the three values are independent, and none is derived
        /// from another.
        /// </summary>
        public long newBetValue;

        public SlotEventChangeBetWarningDecision(bool bChange, SlotBetChangeTypes type, long betValue)
        {
            eventType = SlotEventTypes.WARNING_DECISION;
            this.bChange = bChange;
            betChangeType = type;
            newBetValue = betValue;
        }
    }

    public class SlotEventEnableInput : SlotEvent
    {
        /// <summary>
        /// Pairs with SlotEventDisableInput. Neither carries data, so the tag alone tells a
        /// listener which one arrived.
        /// </summary>
        public SlotEventEnableInput()
        {
            eventType = SlotEventTypes.ENABLE_INPUT;
        }
    }

    public class SlotEventDisableInput : SlotEvent
    {
        public SlotEventDisableInput()
        {
            eventType = SlotEventTypes.DISABLE_INPUT;
        }
    }

    public class SlotEventHandPay : SlotEvent
    {
        public SlotEventHandPay()
        {
            eventType = SlotEventTypes.HAND_PAY;
        }
    }

    public class SlotEventDoCashout : SlotEvent
    {
        /// <summary>
        /// Defaults to leaving the slot. A sender can clear this after construction to cash out and
        /// stay.
        /// </summary>
        public bool bDoLeaveSlot = true;

        public SlotEventDoCashout()
        {
            eventType = SlotEventTypes.DO_CASHOUT;
        }

        public override string ToString()
        {
            return string.Format( "[SlotEventDoCashout]: Leave Slot: {0}", bDoLeaveSlot.ToString() );
        }
    }

    public class SlotEventDoForceCashout : SlotEvent
    {
        /// <summary>
        /// Defaults to leaving the slot, the same as the normal cashout.
        /// </summary>
        public bool bDoLeaveSlot = true;

        public SlotEventDoForceCashout()
        {
            eventType = SlotEventTypes.DO_FORCE_CASHOUT;
        }

        public override string ToString()
        {
            return string.Format( "[SlotEventDoForceCashout]: Leave Slot: {0}", bDoLeaveSlot.ToString() );
        }
    }

    public class SlotEventFinishedLoading : SlotEvent
    {
        /// <summary>
        /// Carries no slot ID or result, only the FINISHED_LOADING tag.
        /// </summary>
        public SlotEventFinishedLoading()
        {
            eventType = SlotEventTypes.FINISHED_LOADING;
        }
    }

    public class SlotEventAdjustPowerMultiplier : SlotEvent
    {
        /// <summary>
        /// Signed and unchecked, so a negative amount is stored as is.
        /// </summary>
        public int amount;

        public SlotEventAdjustPowerMultiplier(int amount)
        {
            eventType = SlotEventTypes.ADJUST_POWER_MULTIPLIER;
            this.amount = amount;
        }
    }

    public class SlotEventPowerData : SlotEvent
    {
        public bool hyperspinsActive;

        public SlotEventPowerData(bool bHyperspins)
        {
            eventType = SlotEventTypes.HANDLE_POWER_DATA;
            hyperspinsActive = bHyperspins;
        }
    }

    public class SlotEventSaveSpecialData : SlotEvent
    {
        /// <summary>
        /// Keeps a reference to the caller's array without copying it.
        /// </summary>
        public byte[] byteArray;

        public SlotEventSaveSpecialData(byte[] byteArray)
        {
            eventType = SlotEventTypes.SAVE_SPECIAL_DATA;
            this.byteArray = byteArray;
        }
    }

    public class SlotEventLoadSpecialData : SlotEvent
    {
        public byte[] byteArray;

        /// <summary>
        /// Keeps a reference to the caller's array without copying it.
        /// </summary>
        public SlotEventLoadSpecialData(byte[] byteArray)
        {
            eventType = SlotEventTypes.LOAD_SPECIAL_DATA;
            this.byteArray = byteArray;
        }
    }

    public class SlotEventInsufficientFundsBet : SlotEvent
    {
        public SlotEventInsufficientFundsBet()
        {
            eventType = SlotEventTypes.INSUFFICIENT_FUNDS_BET;
        }
    }

    public class SlotEventChangeDenomButtonState : SlotEvent
    {
        public bool visible;
        public SlotEventChangeDenomButtonState( bool visible )
        {
            eventType = SlotEventTypes.CHANGE_DENOM_BUTTON_STATE;
            this.visible = visible;
        }
    }

    public class SlotEventLevelUp : SlotEvent
    {
        /// <summary>
        /// Stored as given; nothing checks that it is higher than an earlier level.
        /// </summary>
        public int newLevel;
        public SlotEventLevelUp( int newLevel )
        {
            eventType = SlotEventTypes.LEVEL_UP;
            this.newLevel = newLevel;
        }
    }

    public class SlotEventSetCheatForNextSpin : SlotEvent
    {
        /// <summary>
        /// Public after the copy, so a listener can still change the stops that this event holds.
        /// </summary>
        public int[] stops;
        /// <summary>
        /// Because the parameter is params, new SlotEventSetCheatForNextSpin(3, 0, 12) arrives as a
        /// three-element array, and the event holds the stops 3, 0 and 12.
        /// </summary>
        public SlotEventSetCheatForNextSpin( params int[] stops )
        {
            eventType = SlotEventTypes.SET_CHEAT_FOR_NEXT_SPIN;

            // Copies the caller's array element by element so later changes by the sender do not
            // alter the stops carried by this event. Passing no arguments gives an empty array;
            // passing a null array throws here when Length is read.
            this.stops = new int[stops.Length];
            for( int i = 0; i < stops.Length; i++ )
            {
                this.stops[i] = stops[i];
            }
        }
    }

    public class SlotEventToggleDevelopmentUI : SlotEvent
    {
        public bool bIsVisible;
        public SlotEventToggleDevelopmentUI( bool bShowUI )
        {
            eventType = SlotEventTypes.TOGGLE_DEVELOPMENT_UI;
            bIsVisible = bShowUI;
        }
    }

    public class SlotEventForceReelStops : SlotEvent
    {
        /// <summary>
        /// Holds one list of stops per reel set. The constructor adds the first set and
        /// SetReelStops appends any further sets.
        /// </summary>
        public PhantomArrayList<PhantomArrayList<int>> reelStops = new PhantomArrayList<PhantomArrayList<int>>();
        public SlotEventForceReelStops(PhantomArrayList<int> stops)
        {
            eventType = SlotEventTypes.FORCE_REEL_STOPS;
            // Adds the caller's list itself, not a copy, so later edits to that list show through
            // this event.
            reelStops.Add( stops );
        }

        public void SetReelStops( int nReelSets, PhantomArrayList<PhantomArrayList<int>> pList_Stops)
        {
            // Starts at 1 because the constructor already added the first reel set, so nReelSets
            // counts that one too. Entry idx-1 of pList_Stops becomes reel set idx, so pList_Stops
            // must hold at least nReelSets-1 lists. For example, nReelSets = 3 adds pList_Stops[0]
            // and pList_Stops[1], giving three sets in total. An nReelSets of 1 or less adds
            // nothing.
            for (int idx = 1; idx < nReelSets; idx++)
            {
                // Appends references from pList_Stops without copying. A second call appends again
                // rather than replacing, so SetReelStops(2, list) called twice leaves three sets:
                // the constructor's list, then list[0] twice.
                reelStops.Add(pList_Stops[idx-1]);
            }
        }
    }

    public class SlotEventMathResults : SlotEvent
    {
        public HydraMathData pMath;
        public SlotEventMathResults(HydraMathData pMathIn)
        {
            eventType = SlotEventTypes.RECORD_MATH_RESULTS;
            // Clones the math data so the event keeps the results as they were when it was
            // created. A null argument throws here.
            pMath = pMathIn.Clone();
        }
    }

    public class SlotEventReelLanded : SlotEvent
    {
        /// <summary>
        /// Both indices are stored as given, with no bounds check.
        /// </summary>
        public int reel;
        public int row;
        public SlotEventReelLanded(int reel, int row)
        {
            eventType = SlotEventTypes.REEL_LANDED;
            this.reel = reel;
            this.row = row;
        }
    }

    public class SlotEventShowSinglePayline : SlotEvent
    {
        public PhantomArrayList<WinningLineInfo> currentWinningLines;
        public int currentPaylineIndex;
        public int nLinesToShow;

        public SlotEventShowSinglePayline(PhantomArrayList<WinningLineInfo> lines, int desiredPaylineToShow, int nLines)
        {
            eventType = SlotEventTypes.SHOW_SINGLE_LINE;
            // Stores a reference to the caller's list rather than a copy, so later changes to that
            // list show through this event.
            currentWinningLines = lines;
            // Not checked against the list's count. nLinesToShow is stored independently of both,
            // so an index of 5 with a two-line list is kept as 5.
            currentPaylineIndex = desiredPaylineToShow;
            nLinesToShow = nLines;
        }
    }

    public class SlotEventShowWinningLine : SlotEvent
    {
        public PhantomArrayList<WinningLineInfo> winningLines;
        public bool bShowAllLines;
        public int currentShowingIndex;

        public SlotEventShowWinningLine(PhantomArrayList<WinningLineInfo> winningLines, int currentShowingLine, bool bShowingAll = false)
        {
            eventType = SlotEventTypes.SHOW_WINNING_LINE;
            // Stores a reference to the caller's list rather than a copy.
            this.winningLines = winningLines;
            // bShowAllLines is false unless the caller passes it, and currentShowingIndex is kept
            // even when all lines are shown, so new SlotEventShowWinningLine(lines, 0) stores
            // index 0 with bShowAllLines false.
            bShowAllLines = bShowingAll;
            currentShowingIndex = currentShowingLine;
        }
    }

    public class SlotEventClearWinningLines : SlotEvent
    {
        public SlotEventClearWinningLines()
        {
            eventType = SlotEventTypes.CLEAR_WINNING_LINES;
        }
    }

    public class SlotEventTransitionOutOfFreeSpins : SlotEvent
    {
        public bool bHideHUDItems;
        public float fTransitionTime;
        public int uniqueBonusID;
        public bool bShouldFadeOutFreeSpinsRemainingText;

        /// <summary>
        /// bHideHUDItems has no default here and is always taken from the caller, unlike the
        /// parameterless SlotEventBonusStarted.
        /// </summary>
        public SlotEventTransitionOutOfFreeSpins(bool bHideHUDItems, float fOutTime, int bonusID)
        {
            eventType = SlotEventTypes.TRANSITION_OUT_OF_FREE_SPINS;
            this.bHideHUDItems = bHideHUDItems;
            // The time is stored as given, with no check that it is positive.
            fTransitionTime = fOutTime;
            uniqueBonusID = bonusID;
            // Fades the remaining-spins text by default. The four-argument overload can keep it on
            // screen.
            bShouldFadeOutFreeSpinsRemainingText = true;
        }

        public SlotEventTransitionOutOfFreeSpins(bool bHideHUDItems, float fOutTime, int bonusID, bool shouldFadeFreeSpinsRemainText)
        {
            eventType = SlotEventTypes.TRANSITION_OUT_OF_FREE_SPINS;
            this.bHideHUDItems = bHideHUDItems;
            fTransitionTime = fOutTime;
            uniqueBonusID = bonusID;
            bShouldFadeOutFreeSpinsRemainingText = shouldFadeFreeSpinsRemainText;
        }
    }

}
