/*
 * Contract for a slot game dashboard. It exposes read-only bet, bankroll, win, payline, free-spin,
 * auto-spin, spin and message state, plus a few settable display and cheat flags. It also offers
 * commands for spinning, auto-spinning, help pages, betting, cashing out and setting volumes.
 */
using SGX.Launcher;

namespace RENNOTIA.Foundation.Slot
{
  public interface ISlotGameDashboard
  {
    /// <summary>
    /// Bet, bankroll and win amounts are long integers.
    /// </summary>
    long DefaultBet { get; }
    long[] BetAmounts { get; }
    long Bankroll { get; }
    long BetPerLine { get; }
    bool IsMinBet { get; }
    bool IsDefaultBet { get; }
    bool IsMaxBet { get; }
    long TotalBet { get; }
    long WinAmount { get; }
    int PlayedPaylines { get; }
    int TotalPaylines { get;  }
    bool IsDoingFreeSpins { get; }
    /// <summary>
    /// Nullable, so an implementation can return null instead of a count.
    /// </summary>
    int? FreeSpinsRemaining { get; }
    string LeftMessage { get; }
    string CenterMessage { get; }
    string RightMessage { get; }
    bool DashboardEnabled { get; }
    bool IsAutoSpinning { get; }
    int AutoSpinsRemaining { get; }
    bool IsViewingPaycharts { get; }
    bool IsSpinning { get; }
    bool IsSpinInProgress { get; }
    bool IsDoingSkillStop { get; }
    bool UseBonusDashboard { get; set; }
    bool IsDashboardVisible { get; set; }
    bool EnableDuringPaychartViewing { get; }
    bool CheatsEnabled { get; set; }

    void InsertMoney( long bankroll );
    void Spin();
    /// <summary>
    /// Omitting count passes -1.
    /// </summary>
    void AutoSpin( int count = -1 );
    void StopAutoSpinning();
    void PauseAutoSpinning();
    void UnPauseAutoSpinning();
    void ShowHelp();
    void PreviousHelpPage();
    void HideHelp();
    void NextHelpPage();
    void CashOut();
    void Reset();
    void IncrementBet();
    void DecrementBet();
    void IncrementPaylines();
    void DecrementPayline();
    void MaxBet();

    void SetVolume( float volume );
    void SetSFXVolume( float volume );
    void SetMusicVolume( float volume );
    void SetAmbientVolume( float volume );
    void SetAmbientMusicVolume( float volume );
  }
}
