/*
 * Read-only single mission settings: four tooltip triggers (after login, slot load, bet increase,
 * bet decrease), tooltip time and widget idle interval.
 */
namespace RENNOTIA.Client.F88.SingleMission
{
    public interface ISingleMissionConfigData
    {
        bool ShowTooltipAfterLogin { get; }
        bool ShowTooltipOnSlotLoad { get; }
        bool ShowTooltipOnBetIncrease { get; }
        bool ShowTooltipOnBetDecrease { get; }
        float TooltipShowTime { get; }
        float WidgetIdleAnimationInterval { get; }
    }
}
