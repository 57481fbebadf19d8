/*
 * Lobby sub-manager with the same milestone handling as the other lobby sub-managers. On lobby
 * load it only refreshes milestones and does not touch the popup manager. It also keeps each
 * slot's previous collectible amount in a dictionary keyed by slot id. OnAwake creates that
 * dictionary and fills it from the current lobby's collectible data, and afterwards the get and
 * set methods let callers compare against and update these stored amounts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using RENNOTIA.Shared.Data;

namespace RENNOTIA.Client.F88
{
    public class F88ForestLobbySubManager : F88LobbySubManager
    {
        /// <summary>
        /// Slot id to last recorded collectible amount; it exists only after OnAwake, so the get
        /// and set methods must not be called before then.
        /// </summary>
        private Dictionary<int, int> _slotPrevCollectibleAmount;

        public F88ForestLobbySubManager()
        {
        }

        protected override void OnAwake()
        {
            _slotPrevCollectibleAmount = new Dictionary<int, int>();
            // Must run after the dictionary is created, since filling it goes through
            // SetPrevCollectiblesAmount.
            SetSlotCollectibleAmount();
        }

        /// <summary>
        /// Refreshes milestone state on every lobby load, but unlike the forbidden lobby it never
        /// changes whether popups are enabled.
        /// </summary>
        protected override void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            // Make sure progress is updated in the lobby
            UpdateMilestoneData(new F88UpdateMilestoneDataEvent());
        }

        public override void UpdateMilestoneData(F88UpdateMilestoneDataEvent args)
        {
            base.UpdateMilestoneData(args);

            List<F88MilestonesData> milestoneDataList = Client.LobbyManager.GetCurrentMilestoneDataList();

            for (int i = 0; i < milestoneDataList.Count; i++)
            {
                F88MilestonesData milestoneData = milestoneDataList[i];
                switch (milestoneData.MilestoneType)
                {
                    case "LobbyLevelReached":

                        // An unclaimed level milestone broadcasts a phase transition and turns
                        // popups off; a claimed one turns them back on, and the last such entry in
                        // the list decides the flag.
                        if (!milestoneData.Claimed)
                        {
                            // A milestone is not claimed, likely due to a full-screen promo appearing
                            // Prevents showing popups when app state is saved to save a milestone state
                            _shouldShowPopups = false;
                            Client.Broadcast(new F88LobbyPhaseTransitionEvent(milestoneData.ID));
                        }
                        else
                        {
                            _shouldShowPopups = true;
                        }
                        break;
                    case "LobbyQuestPhase":
                        if (milestoneData.ShowPopUp && !milestoneData.Claimed)
                        {
                            ShowMilestonePopup("LobbyQuestPhase", milestoneData.ID, milestoneData.LobbyID, milestoneData.Amount );
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Slots never recorded give 0; for example, slot 7 with no entry returns 0 instead of
        /// throwing.
        /// </summary>
        public int GetPrevCollectiblesAmount(int slotID)
        {
            int result = 0;
            if (_slotPrevCollectibleAmount.ContainsKey(slotID))
            {
                result = _slotPrevCollectibleAmount[slotID];
            }
            return result;
        }

        public void SetPrevCollectiblesAmount(int slotID, int newAmount)
        {
            // The net effect is an insert or overwrite: a new slot is added with 0 and then set to
            // newAmount.
            if (!_slotPrevCollectibleAmount.ContainsKey(slotID))
            {
                _slotPrevCollectibleAmount.Add(slotID, 0);
            }
            _slotPrevCollectibleAmount[slotID] = newAmount;
        }

        private void SetSlotCollectibleAmount()
        {
            // If two entries share a slot id, the later entry's amount replaces the earlier one.
            foreach (F88CollectibleData collectibleData in Client.LobbyManager.CurrentLobbyData.CollectibleDataList)
            {
                SetPrevCollectiblesAmount(collectibleData.SlotId, collectibleData.CurrentAmount);
            }
        }
    }
}
