/*
 * Gate view for hidden slots. OnInitialize casts the slot data to F88HiddenSlotData and fills the
 * tooltip text. The status hook shows the gate, the mantle, and either the enter or the info
 * button depending on the slot's status, and hides the whole tile for hidden slots. A separate
 * public handler reports a click on the hidden slot as an analytics event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.Controllers
{
    public class HiddenSlotGateViewController : BaseSlotGateViewController
    {
        #region Serialized Variables

        [SerializeField]
        private Button _infoSlotButton;

        [SerializeField]
        private Text _infoSlotScrollText;

        #endregion

        #region Public Properties

        private F88HiddenSlotData HiddenSlotData { get; set; }

        #endregion

        #region BaseSlotGateViewController Implementation

        protected override void OnInitialize()
        {
            // Throws InvalidCastException if the data given to Initialize is not
            // F88HiddenSlotData; the status hook below reads HiddenSlotData and depends on this
            // running first.
            HiddenSlotData = (F88HiddenSlotData)SlotData;
            _infoSlotScrollText.text = HiddenSlotData.ScrollToolTipText;
        }

        #endregion

        #region Public Methods

        public void OnToolTipButtonPress()
        {
            // Broadcasts the event tagged with the player's last lobby ID; it does not open or
            // play the slot.
            F88AnalyticsEvent eventData = new F88AnalyticsEvent("HiddenSlotClicked");
            eventData.SetProperty("lobby_type", Client.F88Player.LastLobbyId);
            Client.Broadcast(eventData);
        }

        #endregion

        #region Private Methods

        protected override void OnSetupSlotMantle(Texture mantle)
        {
            Mantle.texture = mantle;
            Mantle.enabled = true;
        }

        protected override void OnSetupSlotStateByStatus()
        {
            // Resets to the default look first (gate and mantle shown, both buttons hidden), so
            // each case below changes only what differs.
            if (GateParent != null)
            {
                GateParent.SetActive(true);
            }

            Mantle.gameObject.SetActive(true);
            EnterSlotButton.ButtonComponent.gameObject.SetActive(false);
            _infoSlotButton.gameObject.SetActive(false);

            if (!Client.Slots.IsSlotAvailable(HiddenSlotData.ID))
            {
                // Overwrites the status on the slot data. ComingSoon has no case in the switch, so
                // such a slot keeps the defaults: gate and mantle shown and no button.
                HiddenSlotData.Status = SlotStatus.ComingSoon;
            }

            switch (HiddenSlotData.Status)
            {
            case SlotStatus.Locked:
                // Locked slots are greyed and show the info button instead of the enter button.
                Mantle.color = Color.grey;
                foreach (var gate in Gate)
                {
                    gate.color = Color.grey;
                }
                _infoSlotButton.gameObject.SetActive(true);
                break;
            case SlotStatus.Open:
                EnterSlotButton.ButtonComponent.gameObject.SetActive(true);
                break;
            case SlotStatus.Hidden:
                if (GateParent != null)
                {
                    GateParent.SetActive(false);
                }
                
                Mantle.gameObject.SetActive(false);
                break;
            }
        }
        #endregion
    }
}
