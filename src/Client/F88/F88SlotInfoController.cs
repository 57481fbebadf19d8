/*
 * Handles the buttons on the paychart and help pages. Next and previous forward to the slot
 * interface. Back hides help only while paycharts are shown, and then sends an analytics event.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  public class F88SlotInfoController : F88MonoBehaviour
  {
    public virtual void HandleOnPayoutNextPageClicked()
    {
      Client.Slots.Interface.NextHelpPage();
    }

    public virtual void HandleOnPayoutPrevPageClicked()
    {
      Client.Slots.Interface.PreviousHelpPage();
    }

    public virtual void HandleOnPayoutBackClicked()
    {
      // only hide the info if they are in this screen
      if(Client.Slots.Interface.IsViewingPaycharts)
      {
        Client.Slots.Interface.HideHelp();
        SendInfoBackButtonClickedAnalyticsEvent();
      }
    }

    private void SendInfoBackButtonClickedAnalyticsEvent()
    {
      var ev = new F88AnalyticsEvent("BottomBarSlotInfoBackBttnClicked");
      ev.SetProperty("location", Client.AnalyticsService.Location);
      // Reads the elapsed time from the timer the bottom bar started when help opened, and deletes
      // that timer.
      ev.SetProperty("time_in_screen", Client.CountingService.GetLoadingTime(F88SlotBottomBarViewController.TIME_IN_PAYCHARTS_SCREEN, isDeletingTimer: true));
      Client.Broadcast(ev);

      if(Client.AnalyticsService.RedshiftEnabled) Client.AnalyticsService.SendEvent(RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.BottomBarSlotInfoBackBttnClicked);
    }
  }
}
