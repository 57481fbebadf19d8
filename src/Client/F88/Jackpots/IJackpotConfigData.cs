/*
 * Read-only jackpot tooltip settings: winner and eligible show times, and eligible and
 * non-eligible texts.
 */
namespace RENNOTIA.Client.F88.Jackpots
{
    public interface IJackpotConfigData
    {
         float WinnerTooltipShowTime { get; }
         float EligibleTooltipShowTime { get; }
         string EligibleTooltipText { get; }
         string NonEligibleTooltipText { get; }
    }
}
